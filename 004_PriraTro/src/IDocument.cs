/*
 * Contract for a document that is created from a message and data, saved, closed, loaded by id and
 * printed.
 */
namespace PriraTro
{
    internal interface IDocument
    {
        void Create(KomunikatClass komunikat, object data);
        void Save();
        void Close();
        int GetId();
        IDocument Load(int Id);
        string GetNumber();
        void Print(string id);
    }
}
