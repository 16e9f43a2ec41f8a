/*
 * Holds the choices for a new document's extra options: the category and user lists to pick from,
 * plus the chosen subtitle, category id and user id. The constructor copies both inputs into its
 * own lists and sorts them once, and the getters hand back those sorted lists.
 */
using System;
using System.Collections.Generic;
using Klient.BazaDanych.Models;

namespace Klient.ViewModel
{
    public class NewDocumentAdditionalOptionsViewModel
    {
        private List<DocumentCategory> _documentCategories;
        private List<User> _users;

        private string _subtitle;
        private int _categoryId;
        private int _userId;

        public string Subtitle
        {
            get { return _subtitle; }
            set { _subtitle = value; }
        }

        public int CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public NewDocumentAdditionalOptionsViewModel(IEnumerable<DocumentCategory> documentCategories, IEnumerable<User> users)
        {
            _documentCategories = new List<DocumentCategory>(documentCategories);
            // Sorted with string.CompareTo, which is culture-aware. List.Sort is not stable, so
            // entries with equal names, like users with equal surnames, may come out in any order.
            _documentCategories.Sort(
                delegate(DocumentCategory x, DocumentCategory y)
                {
                    return x.Name.CompareTo(y.Name);
                }
            );

            _users = new List<User>(users);
            _users.Sort(
                delegate(User x, User y)
                {
                    return x.Surname.CompareTo(y.Surname);
                }
            );
        }

        public IEnumerable<DocumentCategory> GetDocumentsCategories()
        {
            return _documentCategories;
        }

        public IEnumerable<User> GetUsers()
        {
            return _users;
        }
    }
}
