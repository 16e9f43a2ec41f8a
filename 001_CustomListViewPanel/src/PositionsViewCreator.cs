/*
 * Builds one PositionView for a single object from a list of property descriptions. Properties
 * flagged DisplayHorizontally each become their own key/value component, in list order. All the
 * others are grouped, in list order, into one combined block that is added last and styled by the
 * first entry of the group. Values are read from the object by reflection, and the view's Id is
 * set to the given objectId.
 */
using CustomListViewPanel.ViewModel;

namespace CustomListViewPanel
{
    using System.Collections.Generic;

    internal class PositionsViewCreator
    {
        private List<PropertyToDisplay> _objectHorizontallyPropertiesToDisplay;
        private List<PropertyToDisplay> _objectVerticallyPropertiesToDisplay;
        private object _position;
        /// <summary>
        /// Becomes PositionView.Id; ListViewPanel.GetActiveItem uses that Id as an index into its
        /// view model's Items.
        /// </summary>
        private int _objectId;

        public PositionsViewCreator(List<PropertyToDisplay> objectPropertiesToDisplay, object position, int objectId)
        {
            this._position = position;
            this._objectId = objectId;
            // The split is done once. FindAll keeps the original order, and an entry left at its
            // default DisplayHorizontally of true goes to the horizontal list.
            this._objectHorizontallyPropertiesToDisplay = GetHorizontallyProperties(objectPropertiesToDisplay);
            this._objectVerticallyPropertiesToDisplay = GetVerticallyProperties(objectPropertiesToDisplay);
        }

        private List<PropertyToDisplay> GetVerticallyProperties(List<PropertyToDisplay> objectPropertiesToDisplay)
        {
            return objectPropertiesToDisplay.FindAll(p => !p.DisplayHorizontally);
        }

        private List<PropertyToDisplay> GetHorizontallyProperties(List<PropertyToDisplay> objectPropertiesToDisplay)
        {
            return objectPropertiesToDisplay.FindAll(p => p.DisplayHorizontally);
        }

        public PositionView Execute()
        {
            List<IPositionComponent> components = new List<IPositionComponent>();

            IPositionComponent component;
            foreach (var propertyToDisplay in _objectHorizontallyPropertiesToDisplay)
            {
                 component = this.CreateHorizontalPositionComponent(propertyToDisplay);
                components.Add(component);
            }

            // No vertical entries means no combined block; an object then gets only its horizontal
            // components.
            if (_objectVerticallyPropertiesToDisplay.Count > 0)
            {
                var specificComponent = this.CreateVerticallyPositionComponent(_objectVerticallyPropertiesToDisplay);
                components.Add(specificComponent);
            }

            return new PositionView(components){ Id = _objectId };
            
        }

        private IPositionComponent CreateHorizontalPositionComponent(PropertyToDisplay propertyToDisplay)
        {
            // The description's Text becomes the key label, and the value is read from the
            // object's property of the given name.
            UsuallPositionComponentCreator creator = new  UsuallPositionComponentCreator
            {
                IndentationSize = propertyToDisplay.IndentationSize,
                KeyAligment = propertyToDisplay.KeyAligment,
                KeyFontSize = propertyToDisplay.KeyFontSize,
                KeyFontStyle = propertyToDisplay.KeyFontStyle,
                KeyForeColor = propertyToDisplay.KeyForeColor,
                KeyText = propertyToDisplay.Text,
                ValueAligment = propertyToDisplay.ValueAligment,
                ValueFontSize = propertyToDisplay.ValueFontSize,
                ValueFontStyle = propertyToDisplay.ValueFontStyle,
                ValueForeColor = propertyToDisplay.ValueForeColor,
                ValueText = GetValueFromPositionProperty(propertyToDisplay.PropertyName),
            };
            return creator.Get();
        }

        private IPositionComponent CreateVerticallyPositionComponent(List<PropertyToDisplay> propertiesToDisplay)
        {
            IPositionComponent result = null;
            Dictionary<string, string> objectInformation = new Dictionary<string, string>();
            foreach (var objectProperty in propertiesToDisplay)
            {
                // Dictionary.Add throws if two vertical entries share the same Text, so label
                // texts must be unique within the group.
                objectInformation.Add(objectProperty.Text, this.GetValueFromPositionProperty(objectProperty.PropertyName));
            }
            SpecificPositionComonentCreator creator = new SpecificPositionComonentCreator
            {
                Items = objectInformation,
                IndentationSize = propertiesToDisplay[0].IndentationSize,
                KeyAligment = propertiesToDisplay[0].KeyAligment,
                KeyFontSize = propertiesToDisplay[0].KeyFontSize,
                KeyFontStyle = propertiesToDisplay[0].KeyFontStyle,
                KeyForeColor = propertiesToDisplay[0].KeyForeColor,
                ValueAligment = propertiesToDisplay[0].ValueAligment,
                ValueFontSize = propertiesToDisplay[0].ValueFontSize,
                ValueFontStyle = propertiesToDisplay[0].ValueFontStyle,
                ValueForeColor = propertiesToDisplay[0].ValueForeColor,
            };
            result = creator.Get();
            return result;
        }

        /// <summary>
        /// GetProperty looks up a public property by exact, case-sensitive name on the object's
        /// runtime type.
        /// </summary>
        private string GetValueFromPositionProperty(string property)
        {
            // Throws if the property name is absent; a null value is shown empty and any other
            // value through ToString.
            return System.Convert.ToString(this._position.GetType().GetProperty(property).GetValue(_position, null));
        }
    }
}
