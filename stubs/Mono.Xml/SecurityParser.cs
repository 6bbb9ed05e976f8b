// Stand-in for Mono.Xml's SecurityParser: reads the XML with System.Xml and gives the root as a
// SecurityElement with its attributes and child elements.
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        SecurityElement m_root;

        public void LoadXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            m_root = Convert(doc.DocumentElement);
        }

        public SecurityElement ToXml() { return m_root; }

        static SecurityElement Convert(XmlElement e)
        {
            SecurityElement s = new SecurityElement(e.Name);
            foreach (XmlAttribute a in e.Attributes)
                s.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
            foreach (XmlNode child in e.ChildNodes)
                if (child is XmlElement)
                    s.AddChild(Convert((XmlElement)child));
            return s;
        }
    }
}
