/*
 * A property attached to a cube level, made of a name and source field plus two independent type
 * classifications: the three-value PropertyType and the detailed PropertyType2. Neither type is
 * derived from the other. Both are copied by the copy constructor, which CubeLevel's copy
 * constructor uses to clone its property list.
 */
namespace CubeBuilder
{
    //cube property, simpler version of a level
    public class CubeProperty : CubeObject
    {
        private ePropertyType m_propertyType;//only for backwards compatibility (replaced by m_PropertyType2
        /// <summary>
        /// No constructor except the copy constructor assigns this field, so it stays REGULAR until
        /// PropertyType2 is set.
        /// </summary>
        private ePropertyType2 m_propertyType2;

        public CubeProperty()            
        {
          
        }
        /// <summary>
        /// A null right throws at the first field access.
        /// </summary>
        public CubeProperty(CubeProperty right)            
        {
            m_name = right.m_name;
            m_fieldName = right.m_fieldName;
            m_errorString = right.m_errorString;
            m_warningString = right.m_warningString;
            m_errorNr = right.m_errorNr;
            m_visible = right.m_visible;
            m_propertyType = right.m_propertyType;
            m_propertyType2 = right.m_propertyType2;
         
        }
        public CubeProperty(string name, string fieldName)
        {
            m_name = name;
            m_fieldName = fieldName;
        }
        /// <summary>
        /// Only the older type is set here. For example, new CubeProperty("Id", "ID_COL",
        /// ePropertyType.Key) gives PropertyType Key but PropertyType2 REGULAR.
        /// </summary>
        public CubeProperty(string name, string fieldName, ePropertyType propertyType)
        {
            m_name = name;
            m_fieldName = fieldName;
            m_propertyType = propertyType;
        }


        public ePropertyType PropertyType
        {
            get { return m_propertyType; }
            set { m_propertyType = value; }
        }
        public ePropertyType2 PropertyType2
        {
            get { return m_propertyType2; }
            set { m_propertyType2 = value; }
        }
        public enum ePropertyType { Regular, Key, Parent };
        /// <summary>
        /// Members take integer values by position (REGULAR is 0, ID is 1 and so on), so inserting
        /// a member in the middle shifts the number of every later one.
        /// </summary>
        public enum ePropertyType2
        {
            REGULAR
            , ID
            , RELATION_TO_PARENT
            , ORG_TITLE
            , CAPTION
            , CAPTION_SHORT
            , CAPTION_DESCRIPTION
            , CAPTION_ABREVIATION
            , WEB_URL
            , WEB_HTML
            , WEB_XML_OR_XSL
            , WEB_MAIL_ALIAS
            , ADDRESS
            , ADDRESS_STREET
            , ADDRESS_HOUSE
            , ADDRESS_CITY
            , ADDRESS_STATE_OR_PROVINCE
            , ADDRESS_ZIP
            , ADDRESS_QUARTER
            , ADDRESS_COUNTRY
            , ADDRESS_BUILDING
            , ADDRESS_ROOM
            , ADDRESS_FLOOR
            , ADDRESS_FAX
            , ADDRESS_PHONE
            , GEO_CENTROID_X
            , GEO_CENTROID_Y
            , GEO_CENTROID_Z
            , GEO_BOUNDARY_TOP
            , GEO_BOUNDARY_LEFT
            , GEO_BOUNDARY_BOTTOM
            , GEO_BOUNDARY_RIGHT
            , GEO_BOUNDARY_FRONT
            , GEO_BOUNDARY_REAR
            , GEO_BOUNDARY_POLYGON
            , PHYSICAL_SIZE
            , PHYSICAL_COLOR
            , PHYSICAL_WEIGHT
            , PHYSICAL_HEIGHT
            , PHYSICAL_WIDTH
            , PHYSICAL_DEPTH
            , PHYSICAL_VOLUME
            , PHYSICAL_DENSITY
            , PERSON_FULL_NAME
            , PERSON_FIRST_NAME
            , PERSON_LAST_NAME
            , PERSON_MIDDLE_NAME
            , PERSON_DEMOGRAPHIC
            , PERSON_CONTACT
            , QTY_RANGE_LOW
            , QTY_RANGE_HIGH
            , FORMATTING_COLOR
            , FORMATTING_ORDER
            , FORMATTING_FONT
            , FORMATTING_FONT_EFFECTS
            , FORMATTING_FONT_SIZE
            , FORMATTING_SUB_TOTAL
            , DATE
            , DATE_START
            , DATE_ENDED
            , DATE_CANCELED
            , DATE_MODIFIED
            , DATE_DURATION
            , VERSION
        };


    }
}
