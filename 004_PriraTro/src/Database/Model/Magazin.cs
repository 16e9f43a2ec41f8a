/*
 * Plain data holder pairing an integer id with a name.
 */
using System;

namespace PriraTro.Database.Model
{
    class Magazin
    {
        public int Id { get; set; }
        public String Name { get; set; }
    }
}
