/*
 * Turns each row of a DataTable with Id, Name and Surname columns into a User, keeping the row
 * order.
 */
using System.Collections.Generic;
using System.Data;
using Klient.BazaDanych.Models;

namespace Klient.Klasy
{
    internal class UsersFromDataTable
    {
        public IEnumerable<User> Get(DataTable table)
        {
            List<User> users = new List<User>();
            User user;
            foreach (DataRow row in table.Rows)
            {
                // The Id cast throws unless the cell holds an int, and DBNull names become empty
                // strings.
                user = new User()
                {
                    Id = (int)row["Id"],
                    Name = row["Name"].ToString(),
                    Surname = row["Surname"].ToString()
                };
                users.Add(user);
            }

            return users;
        }
    }
}
