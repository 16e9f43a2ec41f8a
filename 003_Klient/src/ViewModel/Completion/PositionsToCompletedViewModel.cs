/*
 * Turns document positions into PositionView objects for a completion list, one view per position,
 * with components stacked in a fixed order. The main part shows the symbol, the name or both,
 * ordered by Parametry.KompletacjaDisplayColumn, with the first value in bold and the rest in size
 * 9. The extra part adds a completion-progress entry and a warehouse-stock entry, each only when
 * its Parametry flag is on. Two extra entries are grouped into one specific component, while zero
 * or one entry becomes ordinary labelled components. The settings are read anew for every
 * position.
 */
using System.Collections.Generic;
using CustomListViewPanel;
using Klient.Klasy;
using System.Drawing;

namespace Klient.ViewModel.Completion
{
    internal class PositionsToCompletedViewModel
    {
        /// <summary>
        /// Kinds of value a row can show: the first two feed the main part and the last two the
        /// labelled extra part.
        /// </summary>
        private enum CompletedPositionItemToDisplay
        {
            Symbol, Name, CompletionState, MagazinState
        }

        #region Methods to get Positions To Completed

        /// <summary>
        /// Keeps the input order, so positionViews[i] describes positions[i].
        /// </summary>
        public List<PositionView> GetPositionViewsFromPositions(List<Pozycja> positions)
        {
            List<PositionView> positionViews = new List<PositionView>();
            PositionView positionView;
            foreach (Pozycja position in positions)
            {
                positionView = CreatePositionView(position);
                positionViews.Add(positionView);
            }

            return positionViews;
        }

        /// <summary>
        /// Main components come first and extra components after them, and the view's Id is the
        /// position Id cast to int.
        /// </summary>
        private PositionView CreatePositionView(Pozycja position)
        {
            List<CompletedPositionItemToDisplay> mainParametersOrders = GetMainParametersOrders();
            List<string> mainValues = GetMainParametersToDisplay(position, mainParametersOrders);
            List<IPositionComponent> mainPosition = GetMainPositionsAsUsuall(mainValues);

            List<CompletedPositionItemToDisplay> otherParametersOrder = GetOtherParametersOrder();
            List<KeyValuePair<string, string>> otherPositions = GetOthersParametersToDisplay(position, otherParametersOrder);
            List<IPositionComponent> othersPosition = new List<IPositionComponent>();

            // When both extra entries are present they share one specific component. With only one
            // entry, or none, the ordinary layout is used, which for none adds nothing.
            if (otherPositions.Count > 1) 
            {
                othersPosition = GetOtherPositionsAsSpecific(otherPositions);
            }
            else
            {
                othersPosition = GetOtherPositionsAsUsuall(otherPositions);
            }

            List<IPositionComponent> allPositionComponents = new List<IPositionComponent>();
            foreach (IPositionComponent positionComponent in mainPosition)
            {
                allPositionComponents.Add(positionComponent);
            }

            foreach (IPositionComponent positionComponent in othersPosition)
            {
                allPositionComponents.Add(positionComponent);
            }

            // All components go to the PositionView constructor in display order, and Id is set
            // afterwards through the object initializer.
            PositionView positionView = new PositionView(allPositionComponents)
            {
                Id = (int)position.Id
            };

            return positionView;
        }
        #endregion
        #region Main parameters operations

        private List<CompletedPositionItemToDisplay> GetMainParametersOrders()
        {
            List<CompletedPositionItemToDisplay> parameters = new List<CompletedPositionItemToDisplay>();
            // 0 shows the symbol, 1 the name, 2 the symbol then the name, and 3 the name then the
            // symbol. Any other value leaves the list empty, so the row gets no main components.
            switch (Parametry.KompletacjaDisplayColumn)
            {
                case 0:
                    {
                        parameters.Add(CompletedPositionItemToDisplay.Symbol);
                        break;
                    }
                case 1:
                    {
                         parameters.Add(CompletedPositionItemToDisplay.Name);
                        break;
                    }
                case 2:
                    {
                        parameters.Add(CompletedPositionItemToDisplay.Symbol);
                        parameters.Add(CompletedPositionItemToDisplay.Name);
                        break;
                    }
                case 3:
                    {
                        parameters.Add(CompletedPositionItemToDisplay.Name);
                        parameters.Add(CompletedPositionItemToDisplay.Symbol);
                        break;
                    }
            }

            return parameters;
        }

        private List<string> GetMainParametersToDisplay(Pozycja position, List<CompletedPositionItemToDisplay> parameters)
        {
            List<string> values = new List<string>();
            // Only Symbol and Name are handled here, and other kinds are skipped without adding a
            // value.
            foreach (CompletedPositionItemToDisplay parameter in parameters)
            {
                switch (parameter)
                {
                    case CompletedPositionItemToDisplay.Symbol:
                        {
                            values.Add(position.Symbol);
                            break;
                        }
                    case CompletedPositionItemToDisplay.Name:
                        {
                            values.Add(position.Nazwa);
                            break;
                        }
                }
            }

            return values;
        }

        private List<IPositionComponent> GetMainPositionsAsUsuall(List<string> parameters)
        {
            List<IPositionComponent> positions = new List<IPositionComponent>();
            // Only the first value is bold at the default size, and every later value keeps the
            // default style at size 9. Example: setting 3 gives the name in bold and the symbol
            // below it in size 9.
            bool firstRow = true;

            foreach (string value in parameters)
            {
                // A fresh creator is made for each value, so settings from one row never carry
                // into the next.
                UsuallPositionComponentCreator usuallPositionComponentCreator = new UsuallPositionComponentCreator();
                usuallPositionComponentCreator.ValueText = value;
                if (firstRow)
                {
                    firstRow = false;
                    usuallPositionComponentCreator.ValueFontStyle = FontStyle.Bold;
                }
                else
                {
                    usuallPositionComponentCreator.ValueFontSize = 9;
                }

                positions.Add(usuallPositionComponentCreator.Get());
            }

            return positions;
        }
        #endregion
        #region Other parameters operations

        private List<CompletedPositionItemToDisplay> GetOtherParametersOrder()
        {
            List<CompletedPositionItemToDisplay> parameters = new List<CompletedPositionItemToDisplay>();

            // The completion entry is added before the stock entry, which fixes their display
            // order.
            if (Parametry.KompletacjaCzyDodacIloscDoSkompletowania)
            {
                parameters.Add(CompletedPositionItemToDisplay.CompletionState);
            }

            if (Parametry.CompletionMagazinStateInfoShouldBeDisplayed)
            {
                parameters.Add(CompletedPositionItemToDisplay.MagazinState);
            }

            return parameters;
        }

        private List<KeyValuePair<string, string>> GetOthersParametersToDisplay(Pozycja position, List<CompletedPositionItemToDisplay> parameters)
        {
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
            // Each entry pairs a fixed Polish label as the key with the formatted value.
            foreach (CompletedPositionItemToDisplay parameter in parameters)
            {
                switch (parameter)
                {
                    case CompletedPositionItemToDisplay.CompletionState:
                        {
                            KeyValuePair<string, string> value = GetCompletionStateFromPosition(position);
                            values.Add(value);
                            break;
                        }
                    case CompletedPositionItemToDisplay.MagazinState:
                        {
                            KeyValuePair<string, string> value = GetMagazinStateFromPosition(position);
                            values.Add(value);
                            break;
                        }
                }
            }

            return values;
        }

        private List<IPositionComponent> GetOtherPositionsAsUsuall(List<KeyValuePair<string, string>> parameters)
        {
            List<IPositionComponent> positions = new List<IPositionComponent>();
            
            // Each entry becomes its own component: a grey key in size 9 followed by its value in
            // size 9.
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                UsuallPositionComponentCreator usuallPositionComponentCreator = new UsuallPositionComponentCreator();
                usuallPositionComponentCreator.KeyText = pair.Key;
                usuallPositionComponentCreator.KeyFontSize = 9;
                usuallPositionComponentCreator.KeyForeColor = Color.FromArgb(96, 96, 96);
                usuallPositionComponentCreator.ValueText = pair.Value;
                usuallPositionComponentCreator.ValueFontSize = 9;

                positions.Add(usuallPositionComponentCreator.Get());
            }

            return positions;
        }

        private List<IPositionComponent> GetOtherPositionsAsSpecific(List<KeyValuePair<string, string>> parameters)
        {
            List<IPositionComponent> positions = new List<IPositionComponent>();
            // Dictionary.Add throws on a repeated key. The two possible keys differ, and each
            // appears at most once because each flag adds its kind only once.
            Dictionary<string, string> items = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                items.Add(pair.Key, pair.Value);
            }

            IPositionComponent specificPosition = GetSpecificPosition(items);
            positions.Add(specificPosition);

            return positions;
        }

        private IPositionComponent GetSpecificPosition(Dictionary<string, string> items)
        {
            // Keys use size 7 in the system inactive-caption colour, with an indentation of 10.
            SpecificPositionComonentCreator specificPositionComonentCreator = new SpecificPositionComonentCreator()
            {
                Items = items,

                KeyFontSize = 7,
                KeyForeColor = SystemColors.InactiveCaption,

                IndentationSize = 10
            };

            return specificPositionComonentCreator.Get();
        }
        #endregion
        #region Get data

        private KeyValuePair<string, string> GetCompletionStateFromPosition(Pozycja position)
        {
            // The key is a fixed label, and the value comes from one of the two formatters below.
            string completionState = "Skompletowano";
            string outputValue = string.Empty;

            // The flag chooses between a percentage text and a quantity-pair text under the same
            // label.
            if (Parametry.KompletacjaCzyInfoOSkompletowaniuPozycjiWgProcent)
            {
                outputValue = GetCompletionProgressInformPercent(position);
            }
            else
            {
                outputValue = CompletionProgressInformQuantity(position);
            }

            return new KeyValuePair<string, string>(completionState, outputValue);
        }

        private KeyValuePair<string, string> GetMagazinStateFromPosition(Pozycja position)
        {
            string magazinState = "W magazynie";

            // The stock figure is taken as is from MagazinState and shown as its ToString text.
            return new KeyValuePair<string, string>(magazinState, position.MagazinState.ToString());
        }

        private string CompletionProgressInformQuantity(Pozycja position) // ilości 5/10
        {
            // Example: Ilosc 5 and IloscKompletacja 10 give "5/10", with Ilosc first, as in the
            // percentage calculation.
            string completionState = string.Format("{0}/{1}", position.Ilosc, position.IloscKompletacja);

            return completionState;
        }

        private string GetCompletionProgressInformPercent(Pozycja position) // wyrazone w procentach 50%
        {
            // A zero IloscKompletacja skips the division and shows 0, which avoids dividing by
            // zero. Example: Ilosc 6 and IloscKompletacja 3 give (6 / 3) * 100 = 200, shown with
            // two decimals and a percent sign.
            decimal percent = 0;
            if (position.IloscKompletacja != 0)
            {
                percent = (position.Ilosc / position.IloscKompletacja) * 100;
            }
            // N2 gives exactly two decimal places, using the current culture's separators.
            string text = string.Format("{0:N2}%", percent);

            return text;


        }
        #endregion
    }
}
