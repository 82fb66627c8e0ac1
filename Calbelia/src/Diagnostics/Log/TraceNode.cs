/*
 * Builds a tree of trace elements in which each node stands for one method frame at a given stack
 * depth. A node records where the frame opened (an open context), where it closed if it has (a
 * close context), and its children in order, which may be statement leaves or nested nodes. The
 * constructors build a node from raw log fields, from one frame of a LogItem, or as an "Unknown"
 * placeholder. AddChild links both ways by also setting the child's Parent, and the navigation
 * members walk those Parent links or the chain of last children. Equality compares method
 * identity, the tree's ThreadNamespace and stack position, never children or contexts.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Diagnostics.Log
{
    /// <summary>
    /// The TraceNode object is an ITraceElement implementation and functions as a
    /// parent node containing all logs and logs of all children of the tree.
    /// TraceNodes therefore include logs AND other TraceNodes.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot(Namespace = "", ElementName = "TraceNode")]
    public class TraceNode : ITraceElement
    {
        #region Private Fields

        private TraceTree    m_tree;
        private TraceNode    m_parent;
        /// <summary>
        /// Holds ITraceElement objects, either StatementLeaf or TraceNode, in the order they were
        /// added; entries are cast back on every read.
        /// </summary>
        private ArrayList    m_children;
        private OpenContext  m_openContext;
        private CloseContext m_closeContext;

        private string       m_methodFullName;
        private string       m_returnType;
        private string       m_parameters;

        /// <summary>
        /// Depth of this frame; the ancestor checks below rely on a parent's position being lower
        /// than its children's.
        /// </summary>
        private int          m_stackPosition;  
        #endregion
        #region Static constants
        private static string Unknown = "Unknown"; 
        #endregion

        #region Constructors - Destructors

        /// <summary>
        /// Every other constructor chains here through this(), so m_children is never null; XML
        /// serialization, requested by the XmlRoot attribute, also needs a public parameterless
        /// constructor.
        /// </summary>
        public TraceNode()
        {
            m_children = new ArrayList();
        
        }
        /// <summary>
        /// The log type decides which contexts exist: an entry opens the node with its parameters,
        /// an exit yields a node opened and closed at the same sequence id, and any other type
        /// opens the node and stores the statement as its first child.
        /// </summary>
        public TraceNode(TraceTree tree, int stackPosition, string methodFullName, string returnType, string parameterTypes, 
            LogType type, int sequenceId, string format, string[] parameters) : this()
        {
            Tree = tree;
            m_stackPosition        = stackPosition;
            m_methodFullName = methodFullName;
            m_returnType     = returnType;
            m_parameters     = parameterTypes;

            if(type == LogType.Entry)
            {
                m_openContext = new OpenContext(sequenceId, true, parameters); 
            }
            else if(type == LogType.Exit)
            {
                m_openContext  = new OpenContext(sequenceId); 
                // For an exit only the first parameter is kept, in the close context; an empty
                // array gives null.
                m_closeContext = new CloseContext(sequenceId, true, parameters.Length > 0 ? parameters[0] : null);
            }  
            else
            {
                m_openContext  = new OpenContext(sequenceId); 
                m_children.Add(new StatementLeaf(this, sequenceId, format, parameters));
            }
        }
            
        /// <summary>
        /// Builds the node for the frame at stackPosition out of an item logged at
        /// item.StackPosition. frames[0] is the item's own frame and higher indexes are outer
        /// callers, so the index is current minus stackPosition. Example: item at position 5 with 3
        /// frames, stackPosition 4 gives frames[1]; the Require keeps stackPosition at 3 or more,
        /// so the index stays below frames.Length.
        /// </summary>
        public TraceNode(TraceTree tree, LogItem item, int stackPosition) : this()
        {       
            Tree = tree;
            LogFrame[] frames = item.Frames;

            int current = item.StackPosition;
            Require.IsTrue(stackPosition >= current - frames.Length + 1);
            m_stackPosition = stackPosition;
            LogFrame frame = frames[current - stackPosition];
            m_methodFullName = frame.MethodFullName;
            m_returnType     = frame.ReturnType;
            m_parameters     = frame.Parameters;
            
            // Only the frame where the item was logged receives its payload; outer frames are
            // merely opened at the item's sequence id.
            if(stackPosition == item.StackPosition)
            {
                if(item.Type == LogType.Entry)
                {
                    m_openContext  = new OpenContext(item.SequenceId, true, item.Parameters); 
                }
                else if(item.Type == LogType.Exit)
                {
                    m_openContext  = new OpenContext(item.SequenceId); 
                    m_closeContext = new CloseContext(item.SequenceId, true, item.Parameters.Length > 0 ? item.Parameters[0] : null);
                }  
                else
                {
                    m_openContext  = new OpenContext(item.SequenceId); 
                    m_children.Add(new StatementLeaf(this, item.SequenceId, item.Format, item.Parameters));
                }
                
            }
            else
            {
                m_openContext  = new OpenContext(item.SequenceId); 
            }
        }

        /// <summary>
        /// Placeholder for a frame whose method is not known: name "Unknown", empty parameter list,
        /// void return type, opened but not closed.
        /// </summary>
        public TraceNode(TraceTree tree, int stackPosition, int sequenceId) : this()
        {
            Tree = tree;
            m_stackPosition        = stackPosition;
            m_methodFullName = TraceNode.Unknown;
            m_parameters     = "()";
            m_returnType     = typeof(void).FullName;
            m_openContext  = new OpenContext(sequenceId);
        }
        #endregion

        #region Logical Properties

        /// <summary>
        /// IsClosed and IsOpened are exact opposites, both based only on whether a close context is
        /// set.
        /// </summary>
        public bool IsClosed
        {
            get
            {
                return (CloseContext != null);
            }
        }
        public bool IsOpened
        {
            get
            {
                return (CloseContext == null);
            }
        }

        /// <summary>
        /// Children copies the list on every call, so this check allocates an array.
        /// </summary>
        public bool IsOpenedAndEmpty
        {
            get 
            {
                return IsOpened && Children.Length == 0;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Namespace and ClassName split ClassFullName at its last dot, so a name without a
        /// namespace leaves whatever SplitLastDotGetHead returns for that case.
        /// </summary>
        public string Namespace
        {
            get
            {
                return Text.StringServices.SplitLastDotGetHead(ClassFullName);
            }
        }

        public string ClassName
        {
            get
            {
                return Text.StringServices.SplitLastDotGetTail(ClassFullName);
            }
        }

        public string ClassInstanceId
        {
            get
            {
                return LogFrame.SplitBracketGetTail(ClassInstance);
            }
        }

        public string MethodName
        {
            get
            {
                return Text.StringServices.SplitStartOfLastDotGroupGetTail(m_methodFullName);
            }
        }
        public string ClassInstance
        {   
            get
            {       
                return Text.StringServices.SplitStartOfLastDotGroupGetHead(MethodFullName);
            }
        }
        public string ClassFullName
        {
            get
            {
               return LogFrame.GetClassFullName(m_methodFullName);
            }
        }

        public string MethodFullName
        {
            get
            {
                return m_methodFullName;
            }
        }

        public string ReturnType
        {
            get
            {
                return m_returnType;
            }
        }
        
        public string Parameters
        {
            get
            {
                return m_parameters;
            }
        }
        
        public int StackPosition
        {
            get
            {
                return m_stackPosition;
            }
        }


        /// <summary>
        /// Follows the last child downward while it is a TraceNode and stops at the first node
        /// whose last child is a leaf or which has no children. Example: A with children [leaf, B],
        /// B with children [C], C empty: A returns C; if B's last child were a leaf, A would return
        /// B.
        /// </summary>
        public TraceNode LatestDeepChildNode
        {
            get 
            {
                if(m_children.Count == 0)
                {
                    return this;
                }
                if( m_children[m_children.Count - 1] is TraceNode)
                {
                    return (m_children[m_children.Count - 1] as TraceNode).LatestDeepChildNode;
                }
                else
                {
                    return this;
                }
            }
        }
        public ITraceElement LastChild
        {
            get 
            {
                // Null for a node without children rather than an exception.
                return m_children.Count == 0 ? null : (ITraceElement)m_children[m_children.Count - 1];
            }
        }
        /// <summary>
        /// sequence ID of the close context, else of the last statement child, else of the open context
        /// </summary>
        public int LatestSequenceId
        {   
            get
            {
                if(IsClosed)
                {
                    return CloseContext.SequenceId;
                }
                // Scans backwards and skips nested TraceNode children, so only this node's own
                // statements count, not those of deeper frames.
                for(int i = m_children.Count - 1; i >= 0; i--)
                {
                    if(m_children[i] is StatementLeaf)
                    {
                        return (m_children[i] as StatementLeaf).SequenceId;
                    }
                }
                
                return (OpenContext.SequenceId);

            }
        }

        #endregion 

        #region Linkage 

        public TraceNode Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        public TraceTree Tree
        {
            get { return m_tree; }
            set { m_tree =  value; }
        }

        public CloseContext CloseContext
        {
            get { return m_closeContext;  }
            set { m_closeContext = value; }
        }

        public OpenContext OpenContext
        {
            get { return m_openContext;  }
            set { m_openContext = value; }
        }

        public ITraceElement[] Children
        {
            // Returns a fresh array each call; changing it does not change the node, so children
            // must be added through AddChild.
            get { return (ITraceElement[])(m_children.ToArray(typeof(ITraceElement)));  }
        }
        
        /// <summary>
        /// Null children are ignored; otherwise the child is appended last and its Parent is
        /// pointed back at this node so upward walks work.
        /// </summary>
        public void AddChild(ITraceElement child)
        {
            if(child == null)
            {
                return; 
            }
            m_children.Add(child);
            child.Parent = this;    
        }
        #endregion
        #region Business methods

        /// <summary>
        /// Walks up node's Parent chain, one recursion per level. The depth test ends the walk with
        /// false once this node is no deeper up than the current node. Example: this at 1, node at
        /// 3 whose parent is at 2 and whose grandparent is this: the first call moves to the parent
        /// at 2, and the second call finds this as its Parent and returns true.
        /// </summary>
        public bool IsAncestor(TraceNode node)
        {
            if(this.StackPosition >= node.StackPosition)
            {
                return false;
            }
            
            if(node.Parent == this)
            {
                return true;
            }

            return this.IsAncestor(node.Parent);
        }

        public bool IsParent(ITraceElement traceElement)
        {
            return traceElement.Parent == this;
        }

        public bool IsChild(TraceNode node)
        {
            return this.Parent == node;
        }

        /// <summary>
        /// Returns null for a position deeper than this node and this node for its own position;
        /// otherwise climbs Parent links until one has the requested position, giving null if the
        /// root is passed without a match.
        /// </summary>
        public TraceNode GetAncestorAt(int position)
        {
            if(position > this.StackPosition)
            {
                return null;
            }
            else if(position == this.StackPosition)
            {
                return this;
            }

            TraceNode ancestorNode = this.Parent;
            while(ancestorNode != null && (ancestorNode.StackPosition != position))
            {
                ancestorNode = ancestorNode.Parent;
            }
            return ancestorNode;
        }
        #endregion
        #region Override

        public override bool Equals(object obj)
        {
            if(object.ReferenceEquals(obj, null))
            {
                return false;
            }
            if(object.ReferenceEquals(this, obj))
            {
                return true;
            }
            
            if(!(obj is TraceNode))
            {
                return false;
            }

            TraceNode node = obj as TraceNode;
            // if we have a ClassInstanceId, we don't need to compare the class name as this should be unique
            if(node.ClassInstanceId.Length > 0 && this.ClassInstanceId.Length > 0)
            {   
                return ((node.MethodFullName == this.MethodFullName)
                    && (node.ReturnType == this.ReturnType)
                    && (node.Parameters == this.Parameters)
                    && (node.Tree.ThreadNamespace == this.Tree.ThreadNamespace)
                    && (node.StackPosition == this.StackPosition));
            }
            else
            { 
                return ((node.MethodName == this.MethodName)
                    && (node.ClassFullName == this.ClassFullName)
                    && (node.ReturnType == this.ReturnType)
                    && (node.Parameters == this.Parameters)
                    && (node.Tree.ThreadNamespace == this.Tree.ThreadNamespace)
                    && (node.StackPosition == this.StackPosition));
            }
        }        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    
    
    }
}
