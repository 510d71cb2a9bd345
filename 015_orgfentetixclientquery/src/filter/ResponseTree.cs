/*
 * Keeps a tree of query responses grouped by slash-separated paths under a root named ALL, seeded
 * at construction with CJIS branches chosen by the query source. ProcessResponseForTree is the
 * entry point: it files a response under the node its TreePath names, creating missing nodes along
 * the way, then moves any responses sitting on a branch below the root into an OTHER child of that
 * branch. Every path passes through EnforceTreePathFormatConsistency first, so paths are
 * case-insensitive and the ALL prefix is optional. Child nodes are keyed by their full path from
 * ALL, for example ALL/CJIS/NCIC, not by their own name.
 */
using org.fentetix.client.query.workItems;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using log4net;

namespace org.fentetix.client.query.filter
{
    public class ResponseTree
	{
        public ResponseTree(QuerySource querySource)
        {
            this.BuildDefaultTreeStructure(querySource);
        }

        #region Fields

        /// <summary>
        /// Starting point for every path walk in this class. Replacing it through RootTreeNode
        /// changes where later responses are filed.
        /// </summary>
        private ResponseNode myRootTreeNode;
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Fields

        #region Properties

        public ResponseNode RootTreeNode
        {
            get
            {
                return myRootTreeNode;
            }
            set
            {
                myRootTreeNode = value;
            }
        }

        #endregion Properties

        #region Methods

        public void BuildDefaultTreeStructure(QuerySource querySource)
        {
            // The root must exist before the CreateResponseNode calls below, because they walk
            // from myRootTreeNode. Calling this again discards the previous tree. A source other
            // than METERS or VCIN gets only ALL/CJIS.
            this.myRootTreeNode = new ResponseNode("ALL");
            CreateResponseNode("ALL/CJIS");
            if (querySource == QuerySource.METERS)
            {
                CreateResponseNode("ALL/CJIS/MILES"); 
                CreateResponseNode("ALL/CJIS/MVA");
                CreateResponseNode("ALL/CJIS/NCIC");
                CreateResponseNode("ALL/CJIS/NLETS");
            }
            else if (querySource == QuerySource.VCIN)
            {
                CreateResponseNode("ALL/CJIS/DMV");
                CreateResponseNode("ALL/CJIS/NCIC");
                CreateResponseNode("ALL/CJIS/NLETS");
                CreateResponseNode("ALL/CJIS/VCIN");
            }
        }

        public ResponseNode CreateOtherNode()
        {
            ResponseNode otherNode = new ResponseNode("OTHER");
            return otherNode;
        }

        /// <summary>
        /// Files one response at the node named by its TreePath and returns that node.
        /// </summary>
        private ResponseNode CreateResponseNode(QueryResponse responseDetails)
        {
            ResponseNode targetNode = CreateResponseNode(responseDetails.TreePath);
            // Each response filed here overwrites the node's flag, so it reflects the most recent
            // response.
            targetNode.HasImage = responseDetails.HasImage;

            string newDetailKey = responseDetails.DetailKey;

            // Duplicates are checked only within this node. A repeated key is kept under a new
            // unique key rather than rejected.
            if (targetNode.QueryResponses.ContainsKey(responseDetails.DetailKey))
            {
                newDetailKey = responseDetails.DetailKey + "_" + Guid.NewGuid();
                myLog.Error("Query key " + responseDetails.DetailKey + " was used more than once! Replaced with " + newDetailKey);
            }
            targetNode.QueryResponses.Add(newDetailKey, responseDetails);
            return targetNode;
        }

        /// <summary>
        /// Returns the deepest node on the path, creating any missing ones. For an empty path the
        /// normalized array is just ALL, so the root itself is returned.
        /// </summary>
        private ResponseNode CreateResponseNode(string sTreePath)
        {
            string[] pathArray = GetTreePathArray(sTreePath);
            ResponseNode nextNode = null;
            ResponseNode retval = null;
            string sKey = "";

            ResponseNode parentResponseNode = myRootTreeNode;

            for (int i = 0; i < pathArray.Length; i++)
            {
                string s = pathArray[i];
                sKey += "/" + s;
                // Trimming drops the leading slash from the first pass. For ALL/CJIS/NCIC, sKey
                // goes ALL, then ALL/CJIS, then ALL/CJIS/NCIC, each being the full key of that
                // level's node.
                sKey = sKey.Trim('/');

                // The root already stands for the leading ALL segment, so only index 0 is skipped.
                if ((s == "ALL") && i == 0)
                {
                    continue;
                }

                nextNode = parentResponseNode.GetImmediateChildNodeByKey(sKey);

                if (nextNode == null)
                {
                    nextNode = new ResponseNode(s);
                    nextNode.Parent = parentResponseNode;
                    // The child is stored under its full path, which is the key
                    // GetImmediateChildNodeByKey is given on later lookups.
                    parentResponseNode.ChildNodes.Add(sKey, nextNode);
                }

                parentResponseNode = nextNode;
            }
            retval = parentResponseNode;
            return retval;
        }

        /// <summary>
        /// Moves every response, keys unchanged, from source to target, leaving the source with
        /// none. Either node being null raises an exception.
        /// </summary>
        public void MoveQueryResponses(ResponseNode sourceParentNode, ResponseNode targetParentNode)
        {
            /// can't remove from collection directly, hence the ArrayList.
            ArrayList keysToRemove = new ArrayList();
            if (sourceParentNode != null && targetParentNode != null)
            {
                foreach (KeyValuePair<string, QueryResponse> kvp in sourceParentNode.QueryResponses)
                {
                    targetParentNode.QueryResponses.Add(kvp.Key, kvp.Value);
                    keysToRemove.Add(kvp.Key);
                }

                foreach (string keyToRemove in keysToRemove)
                {
                    sourceParentNode.QueryResponses.Remove(keyToRemove);
                }
            }
            else
            {
                throw new Exception("sourceParentNode and/or targetParentNode is null");
            }

        }

        /// <summary>
        /// Walks down from the given node and returns null as soon as a segment has no matching
        /// child. A path of just ALL returns the starting node.
        /// </summary>
        public ResponseNode GetResponseNode(ResponseNode rootQueryResponseNode, string sTreePath)
        {
            ResponseNode tempQueryResponseNode = rootQueryResponseNode;
            string sKey = "";
            string[] pathArray = GetTreePathArray(sTreePath);

            foreach (string s in pathArray)
            {
                sKey += "/" + s;
                sKey = sKey.Trim('/');
                // Every ALL segment is skipped here, not only the first one as in
                // CreateResponseNode.
                if (s == "ALL")
                {
                    continue;
                }

                tempQueryResponseNode = tempQueryResponseNode.GetImmediateChildNodeByKey(sKey);
                if (tempQueryResponseNode == null)
                {
                    break;
                }
            }
            return tempQueryResponseNode;
        }

        public string[] GetTreePathArray(string sTreePath)
        {
            // Empty segments from doubled slashes are dropped, so ncic//x splits into ALL, NCIC,
            // X.
            sTreePath = EnforceTreePathFormatConsistency(sTreePath);
            char[] chars = { '/' };
            return sTreePath.Split(chars, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Example: ncic becomes ALL/NCIC. all/mva, once uppercased, already starts with ALL/ and
        /// stays ALL/MVA.
        /// </summary>
        public string EnforceTreePathFormatConsistency(string sRawTreePath)
        {
            sRawTreePath = sRawTreePath.ToUpper();
            if (sRawTreePath.StartsWith("ALL/") == false)
            {
                sRawTreePath = "ALL/" + sRawTreePath;
            }
            sRawTreePath = sRawTreePath.Trim('/');
            return sRawTreePath;
        }

        public string GetNodeNameByTreePath(string sTreePath)
        {
            string sNodeName = "";
            string[] categoryArray = GetTreePathArray(sTreePath);
            // Normalization always leaves at least ALL, so both branches return the last segment.
            // For example, cjis/ncic gives NCIC and an empty path gives ALL.
            if (categoryArray.Length > 1)
            {
                sNodeName = categoryArray[categoryArray.Length - 1];
            }
            else
            {
                sNodeName = categoryArray[0];
            }
            return sNodeName;
        }

        /// <summary>
        /// Failures, including a null response, are logged rather than thrown, so callers get no
        /// signal that filing failed.
        /// </summary>
        public void ProcessResponseForTree(QueryResponse responseDetails)
        {
            try
            {
                if (responseDetails == null)
                    throw new Exception("responseDetails is null");

                // add responseDetails to Response Tree before creating/updating node
                AddResponseToTree(responseDetails);

                // move records that reside within branches to new leaf named "Other"
                CheckTreeForResponsesInBranches(myRootTreeNode);

                // recalculate node urgencies and query response counts
                RecalculateTreeUrgenciesAndCounts(myRootTreeNode);
            }
            catch (Exception ex)
            {
                myLog.Error("Error processing response for tree", ex);
            }
        }

        private void AddResponseToTree(QueryResponse responseDetails)
        {
            CreateResponseNode(responseDetails);
        }

        /// <summary>
        /// Responses stored directly on the root are not examined, because only the root's children
        /// and their descendants are visited.
        /// </summary>
        private void CheckTreeForResponsesInBranches(ResponseNode parentResponseNode)
        {
            foreach (KeyValuePair<string, ResponseNode> kvp in parentResponseNode.ChildNodes)
            {
                ResponseNode branchNode = kvp.Value;
                if (branchNode != null)
                {
                    if (!branchNode.IsLeaf)
                    {
                        if (branchNode.QueryResponses.Count > 0)
                        {
                            // Looked up from the root, so an OTHER node made on an earlier call is
                            // reused instead of duplicated.
                            ResponseNode otherNode = GetResponseNode(myRootTreeNode, branchNode.ActualTreePath + "/OTHER");

                            if (otherNode == null)
                            {
                                otherNode = CreateOtherNode();
                            }

                            MoveQueryResponses(branchNode, otherNode);

                            // Parent is assigned before ActualTreePath is read for the key. The
                            // indexer adds the node or replaces the entry that already holds it.
                            otherNode.Parent = branchNode;
                            branchNode.ChildNodes[otherNode.ActualTreePath] = otherNode;
                        }
                    }

                    // Recursion visits the OTHER node just attached as well, since it is now in
                    // branchNode's children.
                    if (branchNode.ChildNodes.Count > 0)
                    {
                        CheckTreeForResponsesInBranches(branchNode);
                    }
                }
            }//foreach
        }

        private void RecalculateTreeUrgenciesAndCounts(ResponseNode parentResponseNode)
        {
            
        }

        #endregion Methods
    }
}
