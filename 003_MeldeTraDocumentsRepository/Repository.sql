-- The repository store's schema, run by StoreManager on a database that has no table yet.
Create Table Objects (Id Varchar(64) Not Null Primary Key, Name Varchar(255), Description Varchar(1024), Type Int, Reference1 Varchar(1024), Reference2 Varchar(1024), TextContent Text Null, BinaryContent Blob Null);
Create Table Hirachy (ParentId Varchar(64) Not Null, Id Varchar(64) Not Null);
Create Table AccessRights (ObjectId Varchar(64) Not Null, RoleOrUser Varchar(255) Not Null, IsUser Int, [Grant] Int, Rights Int);
Create Table DeletedFiles (Id Integer Primary Key, Path Varchar(1024));
Insert Into Objects (Id, Name, Description, Type, Reference1, Reference2) Values ('0', 'Root', '', 1, '', '');
