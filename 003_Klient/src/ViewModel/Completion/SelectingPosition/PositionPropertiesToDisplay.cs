/*
 * Decides which properties of a completion position appear in a list item and how each is styled,
 * based on settings in Parametry. The main group, symbol and/or name, comes from
 * KompletacjaDisplayColumn; the other group, completion progress and warehouse state, comes from
 * two flags. Each chosen item becomes a pair whose Key is the caption and whose Value is the bound
 * property name, and those pairs are turned into PropertyToDisplay entries. In the result the main
 * entries come before the other entries.
 */
namespace Klient.ViewModel.Completion.SelectingPosition
{
    using System.Collections.Generic;
    using System.Drawing;

    using CustomListViewPanel.ViewModel;

    internal class PositionPropertiesToDisplay
    {
        public List<PropertyToDisplay> Get()
        {
            var completedPositionItemMainParameters = this.GetMainParametersOrders();
            var mainParametersToDisplay = GetMainParametersToDisplay(completedPositionItemMainParameters);
            var mainPositionsToDisplay = this.GetMainPositionsAsUsuall(mainParametersToDisplay);

            var completedPositionItemOtherParameters = this.GetOtherParametersOrder();
            var otherParametersToDisplay = GetOthersParametersToDisplay(completedPositionItemOtherParameters);
            var otherPositionsToDisplay = new List<PropertyToDisplay>();

            // When both extra entries are present they use the compact, centred layout that is not
            // horizontal; with one entry or none, the plain horizontal layout is used.
            if (otherParametersToDisplay.Count > 1)
            {
                otherPositionsToDisplay = this.GetOtherPositionsAsSpecific(otherParametersToDisplay);
            }
            else
            {
                otherPositionsToDisplay = this.GetOtherPositionsAsUsuall(otherParametersToDisplay);
            }

            var parametersToDisplay = new List<PropertyToDisplay>();

            // For example, with KompletacjaDisplayColumn 3 and both flags on, the result is Nazwa
            // in bold, then Symbol at size 9, then the completion entry and the warehouse entry in
            // the compact layout.
            foreach (var property in mainPositionsToDisplay)
            {
                parametersToDisplay.Add(property);
            }

            foreach (var property in otherPositionsToDisplay)
            {
                parametersToDisplay.Add(property);
            }

            return parametersToDisplay;
        }

        private List<CompletedPositionItemToDisplay> GetMainParametersOrders()
        {
            var parameters = new List<CompletedPositionItemToDisplay>();

            // A value of 0 shows Symbol, 1 shows Nazwa, 2 shows Symbol then Nazwa, and 3 shows
            // Nazwa then Symbol; any other value adds nothing and leaves the main group empty.
            switch (Parametry.KompletacjaDisplayColumn)
            {
                case 0:
                    parameters.Add(CompletedPositionItemToDisplay.Symbol);
                    break;
                case 1:
                    parameters.Add(CompletedPositionItemToDisplay.Name);
                    break;
                case 2:
                    parameters.Add(CompletedPositionItemToDisplay.Symbol);
                    parameters.Add(CompletedPositionItemToDisplay.Name);
                    break;
                case 3:
                    parameters.Add(CompletedPositionItemToDisplay.Name);
                    parameters.Add(CompletedPositionItemToDisplay.Symbol);
                    break;
            }

            return parameters;
        }

        private static List<KeyValuePair<string, string>> GetMainParametersToDisplay(List<CompletedPositionItemToDisplay> parameters)
        {
            var temp = new List<KeyValuePair<string, string>>();

            foreach (var param in parameters)
            {
                switch (param)
                {
                    case CompletedPositionItemToDisplay.Symbol:
                        // Main entries get an empty caption, so only the value bound to the
                        // property named here is shown.
                        temp.Add(new KeyValuePair<string, string>(string.Empty, "Symbol"));
                        break;

                    case CompletedPositionItemToDisplay.Name:
                        temp.Add(new KeyValuePair<string, string>(string.Empty, "Nazwa"));
                        break;
                }
            }

            return temp;
        }

        private List<PropertyToDisplay> GetMainPositionsAsUsuall(List<KeyValuePair<string, string>> parameters)
        {
            var properties = new List<PropertyToDisplay>();
            bool _first = true;

            foreach (var param in parameters)
            {
                var property = new PropertyToDisplay();

                property.PropertyName = param.Value;
                // The first main entry is bold and any later one is set to size 9, so the leading
                // line stands out.
                if (_first)
                {
                    _first = false;
                    property.ValueFontStyle = FontStyle.Bold;
                }
                else
                {
                    property.ValueFontSize = 9;
                }

                properties.Add(property);
            }

            return properties;
        }

        private List<CompletedPositionItemToDisplay> GetOtherParametersOrder()
        {
            var parameters = new List<CompletedPositionItemToDisplay>();

            // When both flags are on, the completion entry comes before the warehouse entry.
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

        private List<KeyValuePair<string, string>> GetOthersParametersToDisplay(List<CompletedPositionItemToDisplay> parameters)
        {
            var temp = new List<KeyValuePair<string, string>>();

            foreach (var param in parameters)
            {
                switch (param)
                {
                    case CompletedPositionItemToDisplay.CompletionState:
                        var completionState = this.GetCompletionStateFromPosition();
                        temp.Add(completionState);
                        break;
                    case CompletedPositionItemToDisplay.MagazinState:
                        var magazinState = this.GetMagazinStateFromPosition();
                        temp.Add(magazinState);
                        break;
                }
            }

            return temp;
        }

        private KeyValuePair<string, string> GetCompletionStateFromPosition()
        {
            var text = "Skompletowano";
            string key = string.Empty;

            // The caption is "Skompletowano" in both cases; this setting only switches the bound
            // property between the percent form and the quantity form.
            if (Parametry.KompletacjaCzyInfoOSkompletowaniuPozycjiWgProcent)
            {
                key = "CompletionProgressInformPercent";
            }
            else
            {
                key = "CompletionProgressInformQuantity";
            }

            return new KeyValuePair<string, string>(text, key);
        }

        private KeyValuePair<string, string> GetMagazinStateFromPosition()
        {
            var text = "W magazynie";

            return new KeyValuePair<string, string>(text, "MagazinState");
        }

        private List<PropertyToDisplay> GetOtherPositionsAsUsuall(List<KeyValuePair<string, string>> parameters)
        {
            var properties = new List<PropertyToDisplay>();

            foreach (var param in parameters)
            {
                var property = new PropertyToDisplay();

                // The caption is grey at size 9, next to a value that is also size 9.
                property.Text = param.Key;
                property.KeyFontSize = 9;
                property.KeyForeColor = Color.FromArgb(96, 96, 96);

                property.PropertyName = param.Value;
                property.ValueFontSize = 9;                

                properties.Add(property);
            }

            return properties;
        }

        private List<PropertyToDisplay> GetOtherPositionsAsSpecific(List<KeyValuePair<string, string>> parameters)
        {
            var properties = new List<PropertyToDisplay>();

            foreach (var param in parameters)
            {
                var property = new PropertyToDisplay();
 
                property.PropertyName = param.Value;
                property.Text = param.Key;
                // A size 7 caption and a size 8 value, both top-centred and indented by 10.
                property.DisplayHorizontally = false;
                property.KeyFontSize = 7;
                property.IndentationSize = 10;
                property.ValueFontSize = 8;
                property.ValueAligment = ContentAlignment.TopCenter;
                property.KeyAligment = ContentAlignment.TopCenter;

                properties.Add(property);
            }

            return properties;
        }

        /// <summary>
        /// Identifiers for the four items that can be displayed. Their order here does not affect
        /// the display order, which GetMainParametersOrders and GetOtherParametersOrder decide.
        /// </summary>
        private enum CompletedPositionItemToDisplay
        {
            Symbol,
            Name,
            CompletionState,
            MagazinState
        }
    }
}
