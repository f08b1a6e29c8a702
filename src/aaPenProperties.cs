/*
 * Holds a pen's color, width and dash style as a COM-visible object that can be copied and
 * round-tripped through XML attributes named COLOR, WIDTH and DASH_STYLE. Writing goes through
 * aaXmlTools on a single element, or one child element per entry for arrays. Reading starts from
 * either the defaults (black, 1, solid) or a copy of a given instance, and then overlays what the
 * XML supplies. Arrays are copied entry by entry through the private copy constructor.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

using ElleLix.HistClient.Util;


namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach the
    /// members through IPenPropertiesInterface; the Guid and ProgId fix its registration identity.
    /// </summary>
    [
    Guid("15A0D1DA-3F7C-4e9d-A52D-F424CE8B618C"),
    ClassInterface( ClassInterfaceType.None ),
    ProgId( "ElleLix.HistClient.UI.aaPenProperties" )
    ]
    public class aaPenProperties : IPenPropertiesInterface
    {
        //==================================================
        // Local data members
        //==================================================
        #region Local data members

        Color m_color;
        int m_width;
        DashStyle m_dashStyle;

        #endregion

        //==================================================
        // Construction
        //==================================================
        #region Construction

        public aaPenProperties( Color color, int width, DashStyle dashStyle )
        {
            m_color = color;

            // If the implementation is extended to any new type of member, then it must be added here,
            // or it will not be available when copies are made as this is the only constructor used
            // for copy creation.
            m_width = width;
            m_dashStyle = dashStyle;
        }

        public aaPenProperties()
            : this( Color.Black, 1, DashStyle.Solid ) // default color, width and style
        {
        }

        // Copy constructor
        private aaPenProperties( aaPenProperties original )
            : this( original.m_color, original.m_width, original.m_dashStyle )
        {
        }

        #endregion

        //==================================================
        // Properties
        //==================================================
        #region Properties

        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }

        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        public DashStyle DashStyle
        {
            get
            {
                return m_dashStyle;
            }
            set
            {
                m_dashStyle = value;
            }
        }

		// added a line style member function to make it keep the same name as runtime name:
        public aaDashStyle Style
        {
            get
            {
                // The cast between the two enums reinterprets the underlying integer, in both
                // directions.
                return (aaDashStyle)DashStyle;
            }
            set
            {
                DashStyle = (DashStyle)value;
            }
        }
        #endregion

        //==================================================
        // Static and Public methods
        //==================================================
        #region Static and Public methods

        public static aaPenProperties[] CopyArray( aaPenProperties[] penProperties )
        {
            // Makes a deep copy: each entry gets a new instance. A null array, or a null entry in
            // it, throws.
            aaPenProperties[] copy = new aaPenProperties[penProperties.Length];

            for( int i = 0; i < penProperties.Length; i++ )
                copy[i] = new aaPenProperties( penProperties[i] );

            return copy;
        }

        public void CreateXml( XmlDocument doc, XmlElement element )
        {
            // Wraps the document and element in aaXmlTools, so both overloads write the same
            // attributes.
            CreateXml( new aaXmlTools( doc, element ) );
        }

        public void CreateXml( aaXmlTools xml )
        {
            AddAttributes( xml, m_color, m_width, m_dashStyle );
        }

        /// <summary>
        /// Static so that callers can write pen attributes from loose values without building an
        /// instance.
        /// </summary>
        public static void AddAttributes( aaXmlTools xml, Color color, int width, DashStyle dashStyle )
        {
            xml.AddColorAttribute( "COLOR", color );
            xml.AddNewAttribute( "WIDTH", width );
            xml.AddNewAttribute( "DASH_STYLE", dashStyle );
        }

        public static void CreateXml( XmlDocument doc, XmlElement element, string elementName, aaPenProperties[] penProperties )
        {
            // Writes one child named elementName per entry, in array order; PopulateFromXml reads
            // them back in that same order.
            foreach( aaPenProperties penProp in penProperties )
            {
                XmlElement child = doc.CreateElement( elementName );
                penProp.CreateXml( doc, child );
                element.AppendChild( child );
            }
        }

        static public aaPenProperties CreateFromXml( XmlElement element )
        {
            // Begins from the parameterless defaults before applying the element's attributes.
            aaPenProperties penProp = new aaPenProperties();
            penProp.SetFromXml( new aaXmlTools( element ) );
            return penProp;
        }

        static public aaPenProperties CreateFromXml( aaXmlTools xml, aaPenProperties defaultValue )
        {
            // Copies defaultValue first, so the caller's instance is never changed by the read; a
            // null defaultValue throws.
            aaPenProperties penProp = new aaPenProperties( defaultValue );

            penProp.SetFromXml( xml );

            return penProp;
        }

        public void SetFromXml( aaXmlTools xml )
        {
            // A null wrapper leaves all three values unchanged.
            if( xml != null )
            {
                // The current color is passed in as the value to use when the attribute cannot
                // supply one.
                m_color = xml.ColorAttribute( "COLOR", m_color );

                xml.IntAttribute( "WIDTH", ref m_width );

                // DashStyle can be represented as an enum or string in the XML.
                string dashStyle = xml.StringAttribute( "DASH_STYLE" );
                if( dashStyle != null )
                {
                    try
                    {
                        // Enum.Parse accepts a name such as "Dash" or a numeric string such as "1"
                        // (case-sensitive). A number with no matching name still parses, and an
                        // unknown name throws ArgumentException, which keeps the previous style.
                        m_dashStyle = (DashStyle)System.Enum.Parse( typeof( DashStyle ), dashStyle );
                    }
                    catch( ArgumentException ) // the dashStyle string was invalid
                    {
                    }
                }
            }
        }

        public static void PopulateFromXml( XmlElement element, string elementName, aaPenProperties[] penProps )
        {
            if( element != null )
            {
                int index = 0;

                // Fills entries in the order of the matching children. An entry whose child fails
                // to parse stays as it was, but the index still moves on.
                foreach( XmlElement child in element.SelectNodes( elementName ) )
                {
                    try
                    {
                        penProps[index] = aaPenProperties.CreateFromXml( child );
                    }
                    catch
                    {
                    }

                    // Stops once the array is full; with 2 slots and 3 children, index reaches 2
                    // after the second child and the third is ignored. Slots beyond the last child
                    // are left untouched.
                    if( ++index >= penProps.Length ) break;
                }
            }
        }

        #region COM Interop methods

        [ComRegisterFunction]
        private static void ComRegister( Type t )
        {
            // Registration work is delegated to aaCOMInterop; this method only marks the hook for
            // COM registration.
            aaCOMInterop.ComRegister( t, false );
        }

        [ComUnregisterFunction]
        private static void ComUnregister( Type t )
        {
            aaCOMInterop.ComUnregister( t );
        }

        #endregion

        #endregion
    }
}
