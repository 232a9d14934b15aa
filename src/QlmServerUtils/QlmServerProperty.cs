/*
 * Holds one server setting as category, name, value and type strings plus a free-text description.
 * It writes itself as an XML fragment into a caller-supplied argument builder. The properties read
 * and write their backing fields directly, so nothing is validated or normalized.
 */
using System;
using QlmLicenseLib;

namespace QlmServerUtils
{
    public class QlmServerProperty
    {
        #region private variables and methods

        private const string classname = "QlmServerProperty";

        private string category;            // category containing this property
        private string name;                // name of the property 
        private string value;               // value off the property
        private string type;                // datatype of the property

        #endregion

        #region access properties

        /// <summary>
        /// The name of the category
        /// </summary>
        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                category = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Unlike the other fields, Description starts as an empty string rather than null.
        /// GenerateXmlFragment does not write it.
        /// </summary>
        public string Description { get; set; } = string.Empty;

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public QlmServerProperty()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public QlmServerProperty(string category, string name, string value, string type)
        {
            // No checks are made here, so null arguments stay null and are later written as they
            // are.
            this.category = category;
            this.name = name;
            this.value = value;
            this.type = type;
        }

        /// <summary>
        /// Opens a loop element, adds the category, name, value and type children in that order,
        /// and then closes it. Each call adds exactly one loop element to the builder.
        /// </summary>
        public void GenerateXmlFragment(QlmLicenseLib.IsXmlArgument arg)
        {
            arg.AddFullElement("loop");

            arg.AddElement("category", category);
            arg.AddElement("name", name);
            arg.AddElement("value", value);
            arg.AddElement("type", type);


            arg.EndFullElement();
        }

        #endregion

    }
}
