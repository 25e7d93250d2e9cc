using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace EldaRex.Designer.WebService
{
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [XmlTypeAttribute(Namespace = "http://www.meldetrasystems.com/")]
    public enum RespositoryServiceReturnType
    {
        OK,

        DBError,

        RefernceOrPermissionError,

        DuplicateObject,

        Locked,
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.meldetrasystems.com/")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [Flags()]
    public enum PermissionType
    {
        None = 1,

        Read = 2,

        Write = 4,

        Edit = 8,

        Add = 16,

        List = 32,

        Delete = 64,

        EditFull = 128,

        ChangeSecurity = 256,

        BuildCube = 512,
    }

    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.meldetrasystems.com/")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [Flags()]
    public enum ObjectType
    {
        Folder = 1,

        Workbook = 2,

        Connection = 4,

        CubeProject = 8,

        Shortcut = 16,

        CubeFile = 32,

        DataConnection = 64,

        PlaceHolder = 128,

        All = 256,
    }
}
