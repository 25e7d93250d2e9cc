/*
 * Holds fixed message texts for repository, user and naming errors as public static string fields.
 */
using System;

namespace MeldeTra
{
    public static class Messages
    {
        public static string RONotExits = "Object does not exist. The Repository has been changed.";
        public static string SMUserNotExists = "User does not exist.";
        public static string SMCannotDeleteLoggedOnUser = "Cannot delete logged on user";
        public static string NameustbeUniqueAndNotEmpty = "Name must be unique and not empty.";
    }

}
