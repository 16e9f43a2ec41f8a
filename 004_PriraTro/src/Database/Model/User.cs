/*
 * Data holder for a user, with the list of Magazin objects the user is linked to.
 */
using System.Collections.Generic;

namespace PriraTro.Database.Model
{
    class User
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public List<Magazin> Magazines { get; set; }
    }
}
