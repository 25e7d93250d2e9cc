namespace CubeBuilder
{
    public enum ConnectionTypes { MSSQL, MSAccess, Text, Excel, Oracle, OLEDB, ODBC, CSVStream ,None,
        // names of the other version's callers (006 add-in): the new-project wizard preset to that source;
        // a new cube project opens the wizard on its default source, as NewProject() does
        Access = MSAccess, MicrosoftAccess = MSAccess, Sql = MSSQL, MicrosoftSQLServer = MSSQL, Others = OLEDB, NewCubeProject = MSSQL };
}
