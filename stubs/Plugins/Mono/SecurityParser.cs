// Stand-in for Mono.Xml.SecurityParser (part of Mono's corlib, absent from .NET): reads XML text
// with System.Xml and builds the System.Security.SecurityElement tree (tag, attributes, text,
// children) by hand, since SecurityElement.FromString gives null on .NET.
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        private SecurityElement root;

        /// <summary>
        /// Throws XmlException when the text is not well-formed XML.
        /// </summary>
        public void LoadXml(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            root = Build(document.DocumentElement);
        }

        /// <summary>
        /// The root element of the last text loaded; null before any.
        /// </summary>
        public SecurityElement ToXml()
        {
            return root;
        }

        private static SecurityElement Build(XmlElement node)
        {
            SecurityElement element = new SecurityElement(node.Name);
            // SecurityElement keeps attribute values and text escaped and unescapes them when read,
            // as Mono's parser stored them.
            foreach (XmlAttribute attribute in node.Attributes)
            {
                element.AddAttribute(attribute.Name, SecurityElement.Escape(attribute.Value));
            }
            string text = null;
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement childElement = child as XmlElement;
                if (childElement != null)
                {
                    element.AddChild(Build(childElement));
                }
                else if (child is XmlText || child is XmlCDataSection)
                {
                    text += child.Value;
                }
            }
            if (text != null)
            {
                element.Text = SecurityElement.Escape(text);
            }
            return element;
        }
    }
}
