using System.Drawing;
using System.Globalization;
using System.Xml;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Writes and reads the attributes of one XML element: colours, numbers and names.
    /// </summary>
    public class aaXmlTools
    {
        private readonly XmlDocument m_doc;
        private readonly XmlElement m_element;

        /// <summary>
        /// Works on an element of a document, for writing.
        /// </summary>
        public aaXmlTools(XmlDocument doc, XmlElement element)
        {
            m_doc = doc;
            m_element = element;
        }

        /// <summary>
        /// Works on an element in its own document.
        /// </summary>
        public aaXmlTools(XmlElement element)
            : this(element.OwnerDocument, element)
        {
        }

        /// <summary>
        /// Adds an attribute holding a colour: its name, or its components when it has none.
        /// </summary>
        public void AddColorAttribute(string name, Color color)
        {
            AddNewAttribute(name, new ColorConverter().ConvertToInvariantString(color));
        }

        /// <summary>
        /// Adds an attribute holding a value as invariant text (an enum by its name).
        /// </summary>
        public void AddNewAttribute(string name, object value)
        {
            XmlAttribute attribute = m_doc.CreateAttribute(name);
            attribute.Value = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            m_element.Attributes.Append(attribute);
        }

        /// <summary>
        /// Gives the colour of an attribute, or the default when it is absent or not a colour.
        /// </summary>
        public Color ColorAttribute(string name, Color defaultValue)
        {
            string text = StringAttribute(name);
            if (text == null)
            {
                return defaultValue;
            }

            try
            {
                return (Color)new ColorConverter().ConvertFromInvariantString(text);
            }
            catch (System.Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Sets value to the integer of an attribute; leaves it when absent or not a number.
        /// </summary>
        public void IntAttribute(string name, ref int value)
        {
            int result;
            if (int.TryParse(StringAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                value = result;
            }
        }

        /// <summary>
        /// Gives the text of an attribute, or null when it is absent.
        /// </summary>
        public string StringAttribute(string name)
        {
            XmlAttribute attribute = m_element.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }
    }
}
