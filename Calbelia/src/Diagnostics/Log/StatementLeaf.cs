/*
 * Holds one formatted log statement inside a trace tree: a format string, its parameter strings, a
 * sequence number, and links to the parent node and the owning tree. The full constructor copies
 * the tree from the parent node. After construction, Format, Parameters and SequenceId can only be
 * read, while Tree, Parent and IsComment stay settable. XmlSerializer needs the public
 * parameterless constructor.
 */
using System;
using System.Xml.Serialization;

namespace Calbelia.Diagnostics.Log {
   using format = String;

   [Serializable]
   [XmlRoot(Namespace = "", ElementName = "StatementLeaf")]
   public class StatementLeaf : ITraceElement {
      public StatementLeaf() : base() {
         m_isComment = false;
      }
      
      /// <summary>
      /// Reads parentNode.Tree first, so a null parentNode throws before any field is set.
      /// </summary>
      public StatementLeaf(TraceNode parentNode, int sequenceId, format format, String[] parameters) : this() {
         Tree        = parentNode.Tree;
         Parent      = parentNode;
         m_format    = format;
         // The array is stored as given, so later changes the caller makes to it show through
         // Parameters.
         m_parameters= parameters;
         m_sequenceId= sequenceId;
      }

      public bool IsComment {
         get { return m_isComment; }
         set { m_isComment = value; } 
      }

      public TraceNode Parent {
         get { return  m_parent; } 
         set { m_parent = value; } 
      }
      
      public TraceTree Tree {
         get { return  m_tree; } 
         set { m_tree = value; } 
      }
      
      public format Format {
         get { return  m_format; } 
      }

      public int SequenceId {
         get { return  m_sequenceId; } 
      }
      
      public String [] Parameters {
         get { return  m_parameters; } 
      }
      
      TraceTree   m_tree;
      TraceNode   m_parent;
      int         m_sequenceId;
      bool        m_isComment;
      format      m_format;
      String[]    m_parameters;
   }
}
