// Stand-in for the Excel object model: the host program (ExcelHost) paints the sheets from the cell store.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ExcelHost")]
