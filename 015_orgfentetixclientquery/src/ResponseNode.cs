/*
 * Represents one node in a tree of query responses: each node holds named child nodes, the
 * responses filed directly under it, and a link to its parent. Urgency, total response count and
 * the slash-separated path are recomputed by walking the tree on every read, so they reflect the
 * current children and parents without any caching. Interior nodes take their urgency and counts
 * only from their descendants, while leaves use their own responses. Callers build the tree by
 * filling ChildNodes and setting Parent, and the path-based lookups rely on both being kept
 * consistent.
 */
using C1.Win.C1FlexGrid;
using log4net;
using System.Collections.Generic;
using System.Reflection;

namespace org.fentetix.client.query
{
    public class ResponseNode
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Keyed by the name used to look the child up; GetAnyChildNodeByKey matches children
        /// against these keys rather than against their paths.
        /// </summary>
        private Dictionary<string, ResponseNode> myChildren;
        private Dictionary<string, QueryResponse> myQueryResponses;
        private ResponseNode myParentNode;
        private string myName;
        /// <summary>
        /// One-way flag: the setter can raise it but nothing resets it.
        /// </summary>
        private bool myHasImageFlag = false;

        public ResponseNode(string sName)
        {
            myName = sName;
            myChildren = new Dictionary<string, ResponseNode>();
            myQueryResponses = new Dictionary<string, QueryResponse>();
        }

        public ResponseNode Parent
        {
            get
            {
                return myParentNode;
            }
            set
            {
                myParentNode = value;
            }
        }

        public QueryUrgency Urgency
        {
            get
            {
                return GetHighestUrgency();
            }
        }

        /// <summary>
        /// Leaves take the highest urgency among their own responses; interior nodes combine their
        /// children, recursing through Urgency for interior children. A node's own responses are
        /// ignored once it has any children.
        /// </summary>
        private QueryUrgency GetHighestUrgency()
        {
            QueryUrgency highestQueryUrgency = QueryUrgency.Unknown;

            //Handle the details of a leaf
            if (IsLeaf)
            {
                highestQueryUrgency = GetResponseNodeHighestUrgency(this);
            }
            else //All interior nodes
            {
                //Check to see if any child node is a leaf
                foreach (KeyValuePair<string, ResponseNode> curChildNodeEntry in ChildNodes)
                {
                    ResponseNode curChildNode = curChildNodeEntry.Value;
                    if (curChildNode != null)
                    {
                        if (curChildNode.IsLeaf)
                        {
                            //Find highest priority child node
                            highestQueryUrgency = QueryManager.GetInstance().GetHigherQueryUrgency(highestQueryUrgency, GetResponseNodeHighestUrgency(curChildNode));

                            // Stops scanning once a leaf child pushes the result above Normal, so
                            // later children are skipped; interior children seen before that point
                            // still contributed.
                            if (highestQueryUrgency > QueryUrgency.Normal)
                            {
                                break;
                            }
                        }
                        else
                        {
                            highestQueryUrgency = QueryManager.GetInstance().GetHigherQueryUrgency(highestQueryUrgency, curChildNode.Urgency);
                        }
                    }
                    else
                    {
                        myLog.Error("[ResponseNode][GetHighestUrgency] curResponseNode for the node '" + Name + "' is null!");
                    }
                }
            }

            return highestQueryUrgency;
        }

        /// <summary>
        /// The result is Unknown for a node with no responses; null entries are skipped.
        /// </summary>
        private QueryUrgency GetResponseNodeHighestUrgency(ResponseNode targetResponseNode)
        {
            QueryUrgency highestQueryUrgency = QueryUrgency.Unknown;

            //Handle the details of a leaf
            foreach (KeyValuePair<string, QueryResponse> curQueryResponseEntry in targetResponseNode.QueryResponses)
            {
                QueryResponse curQueryResponse = curQueryResponseEntry.Value;
                if (curQueryResponse != null)
                {
                    highestQueryUrgency = QueryManager.GetInstance().GetHigherQueryUrgency(highestQueryUrgency, curQueryResponse.Urgency);
                }
            }

            return highestQueryUrgency;
        }

        public bool HasImage
        {
            get
            {
                return myHasImageFlag;
            }

            internal set
            {
                // Only a false-to-true transition is applied; assigning false has no effect.
                if (value == true && myHasImageFlag == false)
                {
                    myHasImageFlag = true;
                }
            }
        }

        public bool IsLeaf
        {
            get
            {
                // A node with no children is a leaf even if it holds no responses.
                if (myChildren.Count > 0)
                {
                    return false;
                }

                return true;
            }
        }

        public string Name
        {
            get
            {
                return myName;
            }
        }

        public int TotalResponseCount
        {
            get
            {
                return GetTotalResponseCount();
            }
        }

        public string ActualTreePath
        {
            get
            {
                return GetMyPath();
            }
        }

        public Dictionary<string, ResponseNode> ChildNodes
        {
            get
            {
                return myChildren;
            }
        }

        public Dictionary<string, QueryResponse> QueryResponses
        {
            get
            {
                return myQueryResponses;
            }
            set
            {
                myQueryResponses = value;
            }
        }

        /// <summary>
        /// Leaves report their own response count; interior nodes sum their leaf children directly
        /// and recurse into interior children. For example, ALL over CJIS, which holds NCIC (3) and
        /// NLETS (2), gives 5. Null children are logged and add nothing.
        /// </summary>
        private int GetTotalResponseCount()
        {
            int iResult = 0;
            if (IsLeaf)
            {
                iResult = iResult + QueryResponses.Count;
            }
            else
            {
                foreach (KeyValuePair<string, ResponseNode> curChildNodeEntry in ChildNodes)
                {
                    ResponseNode curChildNode = curChildNodeEntry.Value;
                    if (curChildNode != null)
                    {
                        if (curChildNode.IsLeaf)
                        {
                            iResult = iResult + curChildNode.QueryResponses.Count;
                        }
                        else
                        {
                            iResult = iResult + curChildNode.TotalResponseCount;
                        }
                    }
                    else
                    {
                        myLog.Error("[ResponseNode][GetResponseCount] curResponseNode for the node '" + Name + "' is null!");
                    }
                }
            }

            return iResult;
        }

        //Returns the first matching child node it finds to that node key.
        public ResponseNode GetAnyChildNodeByKey(string sRequestedNodeKey)
        {
            return GetAnyChildNodeByKey(this, sRequestedNodeKey);
        }

        /// <summary>
        /// Depth-first search that returns the first hit. The starting node is matched on its full
        /// ActualTreePath and its children on their dictionary keys, and a subtree is searched only
        /// when its child key does not match. Returns null when nothing matches.
        /// </summary>
        private ResponseNode GetAnyChildNodeByKey(ResponseNode parentResponseNode, string sRequestedNodeKey)
        {
            ResponseNode result = null;

            if(parentResponseNode.ActualTreePath == sRequestedNodeKey)
            {
                result = parentResponseNode;
            }
            else
            {
                foreach (KeyValuePair<string, ResponseNode> curChildNodeEntry in parentResponseNode.ChildNodes)
                {
                    string curNodeKey = curChildNodeEntry.Key;
                    ResponseNode curChildNode = curChildNodeEntry.Value;
                    if (curChildNode != null)
                    {
                        if (curNodeKey == sRequestedNodeKey)
                        {
                            result = curChildNode;
                            break;
                        }
                        else
                        {
                            if (!curChildNode.IsLeaf)
                            {
                                result = GetAnyChildNodeByKey(curChildNode, sRequestedNodeKey);
                                if (result != null)
                                {
                                    QueryUrgency tempQueryUrgency = result.Urgency;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        //Loops through only the immediate child nodes searching for matching node.
        public ResponseNode GetImmediateChildNodeByKey(string sNodeKey)
        {
            ResponseNode result = null;

            // Returns null instead of throwing when the key is absent.
            if (myChildren.ContainsKey(sNodeKey))
            {
                result = myChildren[sNodeKey];
            }

            return result;
        }

        /// <summary>
        /// Prepends each ancestor's name with a slash up to the root; e.g. NCIC under CJIS under
        /// ALL yields ALL/CJIS/NCIC, the format of the RequiredNodeNames constants. A node with no
        /// Parent returns just its name.
        /// </summary>
        private string GetMyPath()
        {
            string sPath = myName;

            if (Parent != null)
            {
                ResponseNode tempParentNode = Parent;
                while (tempParentNode != null)
                {
                    sPath = tempParentNode.Name + "/" + sPath;
                    tempParentNode = tempParentNode.Parent;
                }
            }

            return sPath;
        }
    }

    class ResponseNodeComparer : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x, object y)
        {
            int iResult = 0;

            return iResult;
        }
    }
}
