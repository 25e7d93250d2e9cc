namespace CubeBuilder
{
    public enum ConnectionTypes { MSSQL, MSAccess, Text, Excel, Oracle, OLEDB, ODBC, CSVStream ,None };
}
