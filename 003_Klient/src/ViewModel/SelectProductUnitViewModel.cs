/*
 * Holds a set of measurement units and the one picked by its string Id.
 */
using System.Collections.Generic;
using Klient.BazaDanych.Models;

namespace Klient.ViewModel
{
    public class SelectProductUnitViewModel
    {
        private IEnumerable<MeasurmentUnit> _measurmentsUnits;

        private MeasurmentUnit _selectedUnit;

        public SelectProductUnitViewModel(IEnumerable<MeasurmentUnit> measurmentsUnits) 
        {
            _measurmentsUnits = measurmentsUnits;
        }

        public MeasurmentUnit GetSelectedUnit()
        {
            return _selectedUnit;
        }

        public IEnumerable<MeasurmentUnit> GetMeasurmentsUnits()
        {
            return _measurmentsUnits;
        }

        /// <summary>
        /// Takes the first unit whose Id equals the given string. With no match the previous
        /// selection stays, which is null if none was ever set.
        /// </summary>
        public void SetSelectedUnit(string selectedUnitId)
        {
            foreach(var unit in _measurmentsUnits)
            {
                if(unit.Id == selectedUnitId)
                {
                    _selectedUnit = unit;

                    break;
                }
            }
        }
    }
}
