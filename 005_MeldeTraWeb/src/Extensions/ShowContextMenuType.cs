/*
 * Context-menu choice: None (-2) and Default (-1) sit below ten numbered menus valued 0 through 9.
 */
namespace MeldeTra.Web.Extensions
{
    public enum ShowContextMenuType
    {
        None = -2,
        Default = -1,
        Menu0 = 0,
        Menu1 = 1,
        Menu2 = 2,
        Menu3 = 3,
        Menu4 = 4,
        Menu5 = 5,
        Menu6 = 6,
        Menu7 = 7,
        Menu8 = 8,
        Menu9 = 9
    }
}
