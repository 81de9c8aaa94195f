/*
 * Reads nodes, texts and attributes from one XML file by element names. The file is loaded again
 * on every call, so a file copied or replaced after construction is read as it is now. A name
 * path that isn't there gives null for a node and "" for a text or an attribute.
 */
using System.Xml;

namespace XmlSpace
{
    public class XmlOperation
    {
        private string path;

        public XmlOperation(string path)
        {
            this.path = path;
        }

        private XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            return doc;
        }

        /// <summary>
        /// 按名称查找子节点，名称为null时返回父节点本身
        /// </summary>
        private XmlNode Child(XmlNode parent, string name)
        {
            if (parent == null || name == null)
            {
                return parent;
            }
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node.Name == name)
                {
                    return node;
                }
            }
            return null;
        }

        public XmlNode XmlReadFileValueNode(string root)
        {
            return Child(Load(), root);
        }

        public XmlNode XmlReadFileValueNode(XmlNode parent, string child)
        {
            return child == null ? null : Child(parent, child);
        }

        /// <summary>
        /// 读取root/node/child/grandchild节点，null结束路径
        /// </summary>
        public XmlNode XmlReadFileValueNode(string root, string node, string child, string grandchild)
        {
            return Child(Child(Child(Child(Load(), root), node), child), grandchild);
        }

        public string XmlReadFileValueString(XmlNode node, string child)
        {
            XmlNode found = XmlReadFileValueNode(node, child);
            return found == null ? "" : found.InnerText;
        }

        public string XmlReadFileValueString(string root, string node, string child)
        {
            if (root == null || node == null || child == null)
            {
                return "";
            }
            XmlNode found = XmlReadFileValueNode(root, node, child, null);
            return found == null ? "" : found.InnerText;
        }

        public string XmlReadFileAttributesString(string root, string node, string child, string attribute)
        {
            XmlNode found = (root == null || node == null || child == null) ? null : XmlReadFileValueNode(root, node, child, null);
            if (found == null || found.Attributes[attribute] == null)
            {
                return "";
            }
            return found.Attributes[attribute].Value;
        }
    }
}
