/*
 * Holds a user's id and names, and formats them as surname followed by name.
 */
namespace Klient.BazaDanych.Models
{
  public class User
  {
      public int Id { get; set; }
      public string Name { get; set; }
      public string Surname { get; set; }

      public string SurnameName
        {
          get { return string.Format("{0} {1}", Surname, Name); }
      }
  }
}
