/*
 * Finds a user by first name and surname through UserRepository and returns that user's Magazines
 * list, or a new empty list when no user matches.
 */
using System.Collections.Generic;
using PriraTro.Database.Model;
using PriraTro.Database.Repositories;

namespace PriraTro.Database
{
    class MagazinesAssignedToUser
    {
        public List<Magazin> Get(System.Data.SqlClient.SqlConnection sqlConnection, string userName, string userSurname)
        {
            var user = new UserRepository(sqlConnection).GetByName(userName,userSurname);
            var result = new List<Magazin>();
            if (user != null)
            {
                result = user.Magazines;
            }
            return result;
        }

    }
}
