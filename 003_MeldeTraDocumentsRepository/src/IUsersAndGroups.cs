/*
 * Lists the users and groups of an account store and their membership.
 */
using System;
using System.Collections.Generic;

namespace MeldeTra.Documents.Repository
{
    public interface IUsersAndGroups
    {
        List<String> GetUsers();
        List<String> GetGroups();
        List<String> GetGroupsOfUser(string user);
        List<String> GetUsersOfGroup(string group);
        bool IsUserInGroup(string user, string group);
    }
}
