/*
 * Defines a contract for a document with identifier, type, number, subtitle and Position list,
 * with operations to realise it into a target document type and warehouse and to update it.
 */
using PriraTro.Database.Model;
using System;
using System.Collections.Generic;

namespace PriraTro.Subiekt
{
    /// <summary>
    /// With no access modifier, this interface is internal to its assembly.
    /// </summary>
    interface ISubiektGTDocument
    {
        int Id { get; set; }
        int Type { get; set; }
        string Number { get; set; }
        string Subtitle { get; set; }
        List<Position> Positions { get; set; }
        void RealiseAs(int targetDocumentTypeId, int targetWarehouseId);
        void Update();
        string CreatedDocumentNumber { get; }
    }
}
