using System;
using System.Collections.Generic;
using System.Drawing;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.ExtensionInterface;

using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
	#region Area

	#region Area definition

    /// <summary>
    /// Wraps a HandwrittenData Area as a read-only IArea and ILssArea. The wrapped area is marked
    /// NonSerialized, so after deserialization BaseArea is null and every member that reads it
    /// throws NullReferenceException.
    /// </summary>
    [Serializable]
    internal sealed class Area : AdaptableObject, IArea, ILssArea
	{
        #region Construction / Destruction

        private Area()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> class.
        /// </summary>
        /// <param name="baseArea">The base area.</param>
        public Area( Calbelia.Pen.Ink.HandwrittenData.Area baseArea ) : this()
        {
            // No null check is made here; a null area fails only when a member is first used.
            m_baseArea = baseArea;
        }

        /// <summary>
        /// Overload of ToString, returns the string representation of the base area
        /// </summary>
        /// <returns>
        /// A string representation of the base area
        /// </returns>
        public override string ToString()
        {
            return BaseArea.ToString();
        }

        #endregion Construction / Destruction

        #region IArea member functions

        /// <summary>
        /// Gets the name of the area.
        /// </summary>
        /// <value>The name of the area.</value>
        public string Name
        {
            get
            {
                return BaseArea.Name;
            }
        }

        /// <summary>
        /// Gets the type of the area.
        /// </summary>
        /// <value>The type of the area.</value>
        public string Type
        {
            get
            {
                return BaseArea.Type;
            }
        }

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        /// <value>The bounds.</value>
        public Rectangle Bounds
        {
            get
            {
                return BaseArea.Bounds;
            }
        }

        /// <summary>
        /// Gets the page.
        /// </summary>
        /// <value>The page.</value>
        public IPage Page
        {
            get
            {
                // A page-less area yields null instead of throwing. Otherwise the page's own
                // adapter supplies the IPage, so this returns whatever wrapper that adapter
                // provides.
                return ( BaseArea.Page != null ) ? (IPage) BaseArea.Page.GetAdapter( typeof( IPage ) ) : null;
            }
        }

        /// <summary>
        /// Gets the layers.
        /// </summary>
        /// <value>The layers.</value>
        public ILayerList Layers
        {
            get
            {
                // Each read builds a new LayerList wrapper, so two reads never return the same
                // instance and must not be compared by reference.
                return new LayerList( (Calbelia.Pen.Ink.HandwrittenData.LayerList) BaseArea.Layers );
            }
        }

        /// <summary>
        /// Contains the specified stroke.
        /// </summary>
        /// <param name="stroke">The stroke.</param>
        /// <returns>
        /// <c>true</c> if the area strokes contains the given stroke; otherwise,
        /// <c>false</c>.
        /// </returns>
        public bool Contains( IStroke stroke )
        {
            Require.IsNotNull( stroke, "stroke" );
            // The outside stroke is unwrapped to its HandwrittenData counterpart through its
            // adapter, so a stroke that is not IAdaptable throws InvalidCastException.
            return BaseArea.Contains( (Calbelia.Pen.Ink.HandwrittenData.IStroke)( (IAdaptable) stroke ).GetAdapter( typeof( Calbelia.Pen.Ink.HandwrittenData.IStroke ) ) );
        }

        /// <summary>
        /// Gets the strokes.
        /// </summary>
        /// <value>The strokes.</value>
        public IStrokeList Strokes
        {
            get
            {
                // A new wrapper is built on every read, as with Layers.
                return new AreaStrokeList( BaseArea.Strokes );
            }
        }

        /// <summary>
        /// Gets the custom attributes.
        /// </summary>
        /// <value>The custom attributes.</value>
        public ICustomAttributeSet CustomAttributes
        {
            get
            {
                return new CustomAttributeSet( (Calbelia.Pen.Ink.HandwrittenData.CustomAttributeSet) BaseArea.CustomAttributes );
            }
        }

        /// <summary>
        /// Gets the segment.
        /// </summary>
        /// <value>The segment.</value>
        public IRecognitionSegment Segment
        {
            get
            {
                return new RecognitionSegment( BaseArea.Segment );
            }
        }

        /// <summary>
        /// Gets a value indicating whether [recognition dirty].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [recognition dirty]; otherwise, <c>false</c>.
        /// </value>
        public bool RecognitionDirty
        {
            get
            {
                return BaseArea.RecognitionDirty;
            }
        }

        /// <summary>
        /// Gets the lss.
        /// </summary>
        /// <value>The lss.</value>
        public ILssArea Lss
        {
            get
            {
                // The area returns itself through the adapter mechanism instead of a plain cast,
                // so an adapter registered for ILssArea can take its place.
                return (ILssArea) GetAdapter( typeof( ILssArea ) );
            }
        }
    
        #endregion IArea member functions


        #region ILssArea

        /// <summary>
        /// Gets the count of individual character input boxes which comprise an ICR box.
        /// Unless an area has been configured for individual character input, this
        /// will return '1'.
        /// </summary>
        public int IcrBoxCount 
        {
            get
            {
                return BaseArea.IcrBoxCount;
            }
        }

        /// <summary>
        /// Gets the width of the area designed for ICR writing.
        /// Total writing width can be determined by multiplying this
        /// value by NumICRBoxes.
        /// </summary>
        public float IcrBoxWidth
        {
            get
            {
                return BaseArea.IcrBoxWidth;
            }
        }

        #endregion ILssArea

        #region Properties

        /// <summary>
        /// Gets the base area.
        /// </summary>
        /// <value>The base area.</value>
        public Calbelia.Pen.Ink.HandwrittenData.Area BaseArea
        {
            get
            {
                return m_baseArea;
            }
        }

        #endregion Properties

        #region Private fields

        /// <summary>
        /// The field is excluded from serialization, so a deserialized wrapper is left with no base
        /// area.
        /// </summary>
        [NonSerialized()]
        private Calbelia.Pen.Ink.HandwrittenData.Area m_baseArea;
 
        #endregion Private fields

        #region Log

        private static Log t = new Log();

        #endregion Log

    }

    #endregion Area definition

    #endregion Area

	#region AreaList

	#region AreaList definition

    /// <summary>
    /// Wraps a HandwrittenData AreaList. Every access builds new Area wrappers over the base items,
    /// so the wrappers are never cached or shared.
    /// </summary>
    [Serializable]
    internal sealed class AreaList : AdaptableObject, IAreaList
    {
        #region Construction / Destruction

        private AreaList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaList"/> class.
        /// </summary>
        /// <param name="baseAreaList">The base area list.</param>
        public AreaList( Calbelia.Pen.Ink.HandwrittenData.AreaList baseAreaList ) : this()
        {
            m_baseAreaList = baseAreaList;
        }

       #endregion

        #region Enumerator

        /// <summary>
        /// Forwards enumeration to the base list and wraps each item as it is read; a null base
        /// item stays null instead of becoming an empty wrapper.
        /// </summary>
        private class Enumerator : System.Collections.IEnumerator
        {
            #region Construction / Destruction

            internal Enumerator( AreaList areaList )
            {
                m_areaList = areaList;
                m_baseEnumerator = m_areaList.BaseAreaList.GetEnumerator();
            }

            #endregion Construction / Destruction

            #region Implementation of IEnumerator

            public object Current
            {
                get
                {
                    // Every read of Current builds a new Area, so reading Current twice returns
                    // two distinct objects over the same base area.
                    return ( m_baseEnumerator.Current != null ) ? new Area( (Calbelia.Pen.Ink.HandwrittenData.Area) m_baseEnumerator.Current ) : null;
                }
            }

            public bool MoveNext()
            {
                return m_baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                m_baseEnumerator.Reset();
            }

            #endregion Implementation of IEnumerator

            #region Private fields

            AreaList m_areaList;
            System.Collections.IEnumerator m_baseEnumerator;

            #endregion Private fields
       }

        #endregion Enumerator

        #region IAreaList member functions

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.IEnumerator"></see> that can be used to iterate through the collection.
        /// </returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new Enumerator( this );
        }

        /// <summary>
        /// Collection of Areas on a page
        /// </summary>
        /// <value>The int count.</value>
        /// <requirement>If area list is empty count =0 </requirement>
        /// <requirement>for other case count = amount of areas in list</requirement>
        public int Count
        {
            get
            {
                return BaseAreaList.Count;
            }
        }

        /// <summary>
        /// Gets an Area.
        /// </summary>
        /// <value></value>
        /// <returns>the Area in position index in the Area list.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If index less than 0 or greater than Count.</exception>
        /// <exception cref="T:System.ArgumentNullException"><c>index</c> is null.</exception>
        public IArea this[ int index ]
        {
            get
            {
                // Both bounds are checked here so that a bad index raises
                // ArgumentOutOfRangeException with the index and Count in the message, instead of
                // a failure inside the base list. Valid indexes run from 0 to Count - 1.
                Require.IsTrue( index >= 0, string.Format( "index {0} must be positive", index ), typeof( System.ArgumentOutOfRangeException ) );
                Require.IsTrue( index < Count, string.Format( "index {0} must be less than Count {1}", index, Count ), typeof( System.ArgumentOutOfRangeException ) );

                return new Area( (Calbelia.Pen.Ink.HandwrittenData.Area) BaseAreaList[ index ] );
            }
        }

        /// <summary>
        /// Gets the area with the specified name.
        /// </summary>
        /// <value></value>
        /// <exception cref="T:System.ArgumentException">If name is Empty.</exception>
        /// <exception cref="T:System.ArgumentNullException"><c>name</c> is null.</exception>
        public IArea this[ string name ]
        {
            get
            {
                Require.IsNotEmpty( name, "name" );

                // An unknown name gives null instead of throwing.
                Calbelia.Pen.Ink.HandwrittenData.Area baseArea = (Calbelia.Pen.Ink.HandwrittenData.Area) BaseAreaList[ name ];
                return ( baseArea != null ) ? new Area( baseArea ) : null;
            }
        }

        /// <summary>
        /// To array.
        /// </summary>
        /// <returns></returns>
        public IArea[] ToArray()
        {
            // Count is read again on each pass of the loop. If the base list changes while the
            // array is being filled, the index can run past the array or the base list.
            IArea[] array = new IArea[ Count ];
            for ( int Index = 0; Index < Count; ++Index )
            {
                array[ Index ] = new Area( (Calbelia.Pen.Ink.HandwrittenData.Area) BaseAreaList[ Index ] );
            }

            return array;
        }


        #endregion IAreaList member functions

  
        #region IAreaListDrawing member functions

        /// <summary>
        /// Gets the drawing areas.
        /// </summary>
        /// <value>The drawing.</value>
        public IArea Drawing
        {
            get
            {
                // A page with no drawing area gives null.
                Calbelia.Pen.Ink.HandwrittenData.Area baseArea = (Calbelia.Pen.Ink.HandwrittenData.Area) BaseAreaList.Drawing;
                return ( baseArea != null ) ? new Area( baseArea ) : null;
            }
        }

        #endregion

        #region IAreaListFromType member functions

        /// <summary>
        /// Gets an AreaList specified by the given AreaType.
        /// </summary>
        /// <value></value>
        /// <exception cref="T:System.ArgumentNullException"><c>type</c> is null.</exception>
        public IAreaList this[ Calbelia.Pen.Ink.HandwrittenData.AreaType type ]
        {
            get
            {
                // Require.IsNotNull checks a reference; if AreaType is a value type this check can
                // never fail. The result is a new list holding only the areas of that type.
                Require.IsNotNull( type, "type" );
                return new AreaList( (Calbelia.Pen.Ink.HandwrittenData.AreaList) BaseAreaList[ type ] );
            }
        }

        /// <summary>
        /// Gets from type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public IAreaList GetFromType( string type )
        {
            Require.IsNotEmpty( type, "type" );
            // An empty or null type string is rejected before the base list is asked for areas of
            // that type.
            return new AreaList( (Calbelia.Pen.Ink.HandwrittenData.AreaList) BaseAreaList.GetFromType( type ) );
        }

        #endregion

        #region Extend IAreaList

        /// <summary>
        /// Determines whether the IAreaList contains the specified IArea.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns></returns>
        public bool Contains( IArea area )
        {
            Require.IsNotNull(area, "area");

            // The outside area is unwrapped through its adapter, so membership is tested against
            // the HandwrittenData objects, not the wrappers.
            return BaseAreaList.Contains((Calbelia.Pen.Ink.HandwrittenData.IArea)
                area.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IArea)));
        }

        /// <summary>
        /// Index of.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns></returns>
        public int IndexOf( IArea area )
        {
            Require.IsNotNull( area, "area" );

            // The outside area is unwrapped through its adapter, so the position is found among
            // the base areas. For an area that is not in the list, the result is whatever the base
            // list's IndexOf returns.
            return BaseAreaList.IndexOf((Calbelia.Pen.Ink.HandwrittenData.IArea)
                area.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IArea)));
        }

         #endregion Extend IAreaList

        #region Properties

        /// <summary>
        /// Gets the base area list.
        /// </summary>
        /// <value>The base area list.</value>
        public Calbelia.Pen.Ink.HandwrittenData.AreaList BaseAreaList
        {
            get
            {
                return m_baseAreaList;
            }
        }

        #endregion Properties


        #region Private fields

        /// <summary>
        /// The field is excluded from serialization, so a deserialized list has no base list.
        /// </summary>
        [NonSerialized()]
        private Calbelia.Pen.Ink.HandwrittenData.AreaList m_baseAreaList;

        #endregion Private fields
    }

    #endregion AreaList definition

    #endregion AreaList

    #region Comment

    #region Comment definition

    /// <summary>
    /// Wraps a HandwrittenData Comment as a read-only IComment. The wrapped comment is not
    /// serialized.
    /// </summary>
    [Serializable]
    internal sealed class Comment : AdaptableObject, IComment
    {
        #region Construction / Destruction

        private Comment()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Comment"/> class.
        /// </summary>
        /// <param name="baseComment">The base comment.</param>
        public Comment( Calbelia.Pen.Ink.HandwrittenData.Comment baseComment ) : this()
        {
            m_baseComment = baseComment;
        }

        #endregion Construction / Destruction

        #region IComment member functions

        /// <summary>
        /// Id for this comment within the page it is written on.
        /// </summary>
        public int Id
        {
            get
            {
                return BaseComment.Id;
            }
        }

        public string Text
        {
            get
            {
                return BaseComment.Text;
            }
        }

        public RectangleF Bounds
        {
            get
            {
                return BaseComment.Bounds;
            }
        }

        /// <summary>
        /// The Font returned here is the one held by the base comment, so a caller that disposes it
        /// affects the base comment too.
        /// </summary>
        public Font Font
        {
            get
            {
                return BaseComment.Font;
            }
        }

        public int Color
        {
            get
            {
                return BaseComment.Color;
            }
        }

        public float Orientation
        {
            get
            {
                return BaseComment.Orientation;
            }
        }

        #endregion IComment member functions

        #region Properties

        /// <summary>
        /// Gets the base comment.
        /// </summary>
        /// <value>The base comment.</value>
        public Calbelia.Pen.Ink.HandwrittenData.Comment BaseComment
        {
            get
            {
                return m_baseComment;
            }
        }

        #endregion Properties

        #region Private fields

        [NonSerialized()]
        private Calbelia.Pen.Ink.HandwrittenData.Comment m_baseComment;

        #endregion Private fields

        #region Log

        private static Log t = new Log();

        #endregion Log
   }

    #endregion Comment definition

    #endregion Comment

    #region CommentList

    #region CommentList definition

    /// <summary>
    /// Wraps a HandwrittenData CommentList. Each item is given out as a new Comment wrapper.
    /// </summary>
    [Serializable]
    internal sealed class CommentList : AdaptableObject, ICommentList
    {
        #region Construction / Destruction

        private CommentList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommentList"/> class.
        /// </summary>
        /// <param name="baseCommentList">The base comment list.</param>
        public CommentList( Calbelia.Pen.Ink.HandwrittenData.CommentList baseCommentList ) : this()
        {
            m_baseCommentList = baseCommentList;
        }

        #endregion Construction / Destruction

        #region Enumerator

        private class Enumerator : System.Collections.IEnumerator
        {
            #region Construction / Destruction

            internal Enumerator( CommentList commentList )
            {
                m_commentList = commentList;
                m_baseEnumerator = m_commentList.BaseCommentList.GetEnumerator();
            }

            #endregion Construction / Destruction

            #region Implementation of IEnumerator

            public object Current
            {
                get
                {
                    // Every read of Current builds a new wrapper, and a null base item stays null.
                    return ( m_baseEnumerator.Current != null ) ? new Comment( (Calbelia.Pen.Ink.HandwrittenData.Comment) m_baseEnumerator.Current ) : null;
                }
            }

            public bool MoveNext()
            {
                return m_baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                m_baseEnumerator.Reset();
            }

            #endregion Implementation of IEnumerator

            #region Private fields

            CommentList m_commentList;
            System.Collections.IEnumerator m_baseEnumerator;

            #endregion Private fields
        }

        #endregion Enumerator

        #region ICommentList member functions

        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"></see> that can be used to iterate through the collection.
        /// </returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new Enumerator( this );
        }

        /// <summary>
        /// Collection of Comments on a page
        /// </summary>
        /// <value>The int count.</value>
        /// <requirement>If comment list is empty count =0 </requirement>
        /// <requirement>for other case count = amount of comments in list</requirement>
        public int Count
        {
            get
            {
                return BaseCommentList.Count;
            }
        }

        /// <summary>
        /// Gets an Comment.
        /// </summary>
        /// <value></value>
        /// <returns>the Comment in position index in the Comment list.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If index less than 0 or greater than Count.</exception>
        /// <exception cref="T:System.ArgumentNullException"><c>index</c> is null.</exception>
        public IComment this[ int index ]
        {
            get
            {
                // A bad index raises ArgumentOutOfRangeException here; valid indexes run from 0 to
                // Count - 1.
                Require.IsTrue( index >= 0, string.Format( "index {0} must be positive", index ), typeof( System.ArgumentOutOfRangeException ) );
                Require.IsTrue( index < Count, string.Format( "index {0} must be less than Count {1}", index, Count ), typeof( System.ArgumentOutOfRangeException ) );

                return new Comment( (Calbelia.Pen.Ink.HandwrittenData.Comment) BaseCommentList[ index ] );
            }
        }

        /// <summary>
        /// To array.
        /// </summary>
        /// <returns></returns>
        public IComment[] ToArray()
        {
            // Count is read again on each pass of the loop, so the base list must not change while
            // the array is being filled.
            IComment[] array = new IComment[ Count ];
            for ( int Index = 0; Index < Count ; ++Index )
            {
                array[ Index ] = new Comment( (Calbelia.Pen.Ink.HandwrittenData.Comment) BaseCommentList[ Index ] );
            }

            return array;
        }

        #endregion ICommentList member functions


        #region Properties

        /// <summary>
        /// Gets the base comment list.
        /// </summary>
        /// <value>The base comment list.</value>
        public Calbelia.Pen.Ink.HandwrittenData.CommentList BaseCommentList
        {
            get
            {
                return m_baseCommentList;
            }
        }

        #endregion Properties

        #region Private fields

        [NonSerialized()]
        private Calbelia.Pen.Ink.HandwrittenData.CommentList m_baseCommentList;

        #endregion Private fields
    }

    #endregion CommentList definition

    #endregion CommentList

    #region CustomAttribute

    #region CustomAttribute definition

    /// <summary>
    /// Wraps a HandwrittenData CustomAttribute as a read-only name and value pair.
    /// </summary>
    [Serializable]
    internal sealed class CustomAttribute : AdaptableObject, ICustomAttribute
    {
        #region Construction / Destruction on

        private CustomAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAttribute"/> class.
        /// </summary>
        /// <param name="baseCustomAttribute">The base custom attribute.</param>
        public CustomAttribute( Calbelia.Pen.Ink.HandwrittenData.CustomAttribute baseCustomAttribute ) : this()
        {
            m_baseCustomAttribute = baseCustomAttribute;
        }

        #endregion Construction / Destruction on

        #region Other member function

        /// <summary>
        /// Overload of ToString, returns a string representing the attribute Name,
        /// without taking the Type into account
        /// </summary>
        /// <returns>
        /// A string representation of the attribute name
        /// </returns>
        public override string ToString()
        {
            return BaseCustomAttribute.ToString();
        }

        #endregion Other member function

        #region ICustomAttribute Implementation

        /// <summary>
        /// Gets the text representation of this attribute.
        /// </summary>
        /// <value>The text representation of this attribute.</value>
        public string Value
        {
            get
            {
                return BaseCustomAttribute.Value;
            }
        }

        /// <summary>
        /// Gets the name of this attribute.
        /// </summary>
        /// <value>The name of this attribute.</value>
        public string Name
        {
            get
            {
                return BaseCustomAttribute.Name;
            }
        }

        #endregion ICustomAttribute Implementation


        #region Properties

        /// <summary>
        /// Gets the base custom attribute.
        /// </summary>
        /// <value>The base custom attribute.</value>
        public Calbelia.Pen.Ink.HandwrittenData.CustomAttribute BaseCustomAttribute
        {
            get
            {
                return m_baseCustomAttribute;
            }
        }

        #endregion Properties

        #region Private fields

        [NonSerialized()]
        private Calbelia.Pen.Ink.HandwrittenData.CustomAttribute m_baseCustomAttribute;

        #endregion Private fields

        #region Log

        private static Log t = new Log();

        #endregion Log
   }

    #endregion CustomAttribute definition

    #endregion Custom Attribute

    #region CustomAttributeSet

    #region CustomAttributeSet definition

    /// <summary>
    /// Wraps a HandwrittenData CustomAttributeSet. Unlike the other wrappers here, its base field
    /// is serialized along with it.
    /// </summary>
    [Serializable]
    internal sealed class CustomAttributeSet : AdaptableObject, ICustomAttributeSet
    {
        #region Construction / Destruction

        private CustomAttributeSet()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAttributeSet"/> class.
        /// </summary>
        /// <param name="baseSet">The base set.</param>
        public CustomAttributeSet( Calbelia.Pen.Ink.HandwrittenData.CustomAttributeSet baseSet ) : this()
        {
            m_baseSet = baseSet;
        }

        #endregion Construction / Destruction

        #region Enumerator

        private class Enumerator : System.Collections.IEnumerator
        {
            #region Construction / Destruction

            internal Enumerator( CustomAttributeSet customAttributes )
            {
                m_customAttributes = customAttributes;
                m_baseEnumerator = m_customAttributes.BaseSet.GetEnumerator();
            }

            #endregion Construction / Destruction

            #region Implementation of IEnumerator

            public object Current
            {
                get
                {
                    // Every read of Current builds a new wrapper, and a null base item stays null.
                    return ( m_baseEnumerator.Current != null ) ? new CustomAttribute( (Calbelia.Pen.Ink.HandwrittenData.CustomAttribute) m_baseEnumerator.Current ) : null;
                }
            }

            public bool MoveNext()
            {
                return m_baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                m_baseEnumerator.Reset();
            }

            #endregion Implementation of IEnumerator

            #region Private fields

            CustomAttributeSet m_customAttributes;
            System.Collections.IEnumerator m_baseEnumerator;

            #endregion Private fields
        }

        #endregion Enumerator

        #region ICustomAttributeSet member functions

        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"></see> that can be used to iterate through the collection.
        /// </returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new Enumerator( this );
        }

        /// <summary>
        /// Gets the number of CustomAttribute in the container.
        /// </summary>
        /// <value>The num custom attributes.</value>
        public int Count
        {
            get
            {
                return BaseSet.Count;
            }
        }

        /// <summary>
        /// Gets the with the specified name.
        /// </summary>
        /// <value></value>
        /// <exception cref="T:System.ArgumentException">If name is Empty.</exception>
        /// <exception cref="T:System.ArgumentNullException"><c>name</c> is null.</exception>
        public string this[ string name ]
        {
            get
            {
                // A null or empty name is rejected here. What an unknown name returns is left to
                // the base set's indexer.
                Require.IsNotEmpty( name, "name" );
               
                return BaseSet[ name ];
            }
        }


        /// <summary>
        /// Determines whether this set contains the attribute with the specified name.
        /// </summary>
        /// <param name="name">The name of the attribute.</param>
        /// <returns>
        /// <c>true</c> if this set contains attribute with the specified name; otherwise,
        /// <c>false</c>.
        /// </returns>
        public bool Contains( string name )
        {
            // A null or empty name is rejected before membership is tested.
            Require.IsNotEmpty( name, "name" );

            return BaseSet.Contains( name );
        }

        #endregion ICustomAttributeSet member functions


        #region Properties

        /// <summary>
        /// Gets the base set.
        /// </summary>
        /// <value>The base set.</value>
        public Calbelia.Pen.Ink.HandwrittenData.CustomAttributeSet BaseSet
        {
            get
            {
                return m_baseSet;
            }
        }

        #endregion Properties

        #region Private fields

        /// <summary>
        /// This field has no NonSerialized mark, so the base set goes through serialization with
        /// the wrapper, and the base type must therefore be serializable.
        /// </summary>
        Calbelia.Pen.Ink.HandwrittenData.CustomAttributeSet m_baseSet;

        #endregion Private fields

    }

    #endregion CustomAttributeSet definition

    #endregion Custom AttributeSet

    #region Document
    
    #region Document definition

    /// <summary>
    /// Wraps a HandwrittenData Document. This class is not marked Serializable, unlike the other
    /// wrappers here.
    /// </summary>
    internal sealed class Document : AdaptableObject, IDocument, IProperties, ILssProperties, IHistory
    {
        #region Construction / Destruction

        private Document()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Document"/> class.
        /// </summary>
        /// <param name="baseDoc">The base document.</param>
        public Document( Calbelia.Pen.Ink.HandwrittenData.Document baseDoc ) : this()
        {
            m_baseDoc = baseDoc;
        }

        /// <summary>
        /// Overload of ToString, returns a string representing the document Name=Version,
        /// without taking the FullName into account
        /// </summary>
        /// <returns>
        /// A string representation of the document name=version
        /// </returns>
        public override string ToString()
        {
            return BaseDocument.ToString();
        }

        #endregion Construction / Destruction

        #region IDocument

        /// <summary>
        /// Gets fully qualified name of the file.
        /// </summary>
        /// <value>The fully qualified name of the file.</value>
        public string FullName
        {
            get
            {
                return BaseDocument.FullName;
            }
        }

        /// <summary>
        /// Gets a containing directory(folder) name of this file..
        /// </summary>
        /// <value>The containing directory(folder) name of this file..</value>
        public string Name
        {
            get
            {
                return BaseDocument.Name;
            }
        }

        /// <summary>
        /// Gets the Major format version of this document.
        /// </summary>
        /// <value>The major format version of this document.</value>
        public int MajorVersion
        {
            get
            {
                // The major version is taken from Version, so it follows whatever Version returns.
                return Version.Major;
            }
        }

        /// <summary>
        /// Gets the Minor format version of this document.
        /// </summary>
        /// <value>The minor format version of this document.</value>
        public int MinorVersion
        {
            get
            {
                return Version.Minor;
            }
        }

        /// <summary>
        /// Gets the version for this document.
        /// </summary>
        /// <value>The version for this document.</value>
        public Calbelia.IO.FileVersion Version
        {
            get
            {
                return BaseDocument.Version;
            }
        }

        /// <summary>
        /// Gets the model for this document.
        /// </summary>
        /// <value>The model for this document.</value>
        public Calbelia.Pen.Ink.HandwrittenData.ModelType Model
        {
            get
            {
                return BaseDocument.Model;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the document includes strokes
        /// (for light docs not including pads, for instance).
        /// </summary>
        /// <value>
        /// 	<c>true</c> if includes strokes; otherwise, <c>false</c>.
        /// </value>
        public bool IncludesStrokes
        {
            get
            {
                return BaseDocument.IncludesStrokes;
            }
        }

        /// <summary>
        /// Gets the document download status.
        /// </summary>
        /// <value>The document download status.</value>
        public Calbelia.Pen.Ink.HandwrittenData.DownloadStatusType DownloadStatus
        {
            get
            {
                return BaseDocument.DownloadStatus;
            }
        }

        /// <summary>
        /// Gets the pages.
        /// </summary>
        /// <value>The pages.</value>
        public IPageList Pages
        {
            get
            {
                // Each read builds a new PageList wrapper over the base pages.
                return new PageList( (Calbelia.Pen.Ink.HandwrittenData.PageList) BaseDocument.Pages );
            }
        }

        /// <summary>
        /// Gets the private data set.
        /// </summary>
        /// <value>The private data set.</value>
        public IPrivateDataSet PrivateDataSet
        {
            get
            {
                // The base private data set is passed out directly, without a wrapper.
                return BaseDocument.PrivateDataSet;
            }
        }

        #endregion IDocument


        #region IPropertiesMember

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public IProperties Properties
        {
            get
            {
                // Properties, LssProperties and History are all resolved through the adapter
                // mechanism on every call, not stored in fields.
                return (IProperties) GetAdapter( typeof( IProperties ) );
            }
        }

        /// <summary>
        /// Gets the lss properties.
        /// </summary>
        /// <value>The lss properties.</value>
        public ILssProperties LssProperties
        {
            get
            {
                return (ILssProperties) GetAdapter( typeof( ILssProperties ) );
            }
        }

        /// <summary>
        /// Gets the lss.
        /// </summary>
        /// <value>The lss.</value>
        ILssProperties IProperties.Lss
        {
            get
            {
                // The explicit IProperties.Lss implementation forwards to LssProperties, so both
                // paths return the same adapter result.
                return LssProperties;
            }
        }

        #endregion IPropertiesMember

        #region IHistoryMember

        /// <summary>
        /// Gets the history.
        /// </summary>
        /// <value>The history.</value>
        public IHistory History
        {
            get
            {
                return (IHistory) GetAdapter( typeof( IHistory ) );
            }
        }

        #endregion IHistoryMember

        #region DynamicProperties

        public string Activity
        {
            get
            {
                // The activity is converted to a string; a null activity throws
                // NullReferenceException here.
                return ( BaseDocument.Activity.ToString() );
            }
        }


        public bool IsForm
        {
            get
            {
                return( BaseDocument.IsForm ); 
            }
        }


        public string[] Keywords
        {
            get
            {
                // The cast reaches the keywords through the HandwrittenData IProperties interface,
                // and ToArray gives the caller its own array.
                return ((Calbelia.Pen.Ink.HandwrittenData.IProperties) BaseDocument).Keywords.ToArray();
            }
        }


        public string IsoLanguage
        {
            get
            {
                return( BaseDocument.IsoLanguage );
            }
        }


        public OrientationType Orientation
        {
            get
            {
                return( BaseDocument.Orientation );
            }
        }


        public string Author
        {
            get
            {
                return( BaseDocument.Author ); 
            }
        }


        public string Company
        {
            get
            {
                return( BaseDocument.Company ); 
            }
        }


        public string Comment
        {
            get
            {
                return( BaseDocument.Comment );
            }
        }


        public bool IsDone
        {
            get
            {
                return( BaseDocument.IsDone ); 
            }
        }


        public string Subject
        {
            get
            {
                return( BaseDocument.Subject ); 
            }
        }


        public string To
        {
            get
            {
                return( BaseDocument.To );
            }
        }


        public string Cc
        {
            get
            {
                return( BaseDocument.Cc ); 
            }
        }


        public string Bcc
        {
            get
            {
                return( BaseDocument.Bcc );
            }
        }


        public bool Reminder
        {
            get
            {
                return( BaseDocument.Reminder ); 
            }
        }


        public DateTime ToDoDueDate
        {
            get
            {
                return( BaseDocument.ToDoDueDate ); 
            }
        }


        public DateTime CalendarDate
        {
            get
            {
                return( BaseDocument.CalendarDate ); 
            }
        }


        public TimeSpan CalendarStartTime
        {
            get
            {
                return( BaseDocument.CalendarStartTime ); 
            }
        }


        public DateTime CalendarStartDateTime
        {
            get
            {
                return( BaseDocument.CalendarStartDateTime ); 
            }
        }


        public TimeSpan CalendarEndTime
        {
            get
            {
                return( BaseDocument.CalendarEndTime ); 
            }
        }


        public DateTime CalendarEndDateTime
        {
            get
            {
                return( BaseDocument.CalendarEndDateTime ); 
            }
        }


        public DateTime LastDownloaded
        {
            get
            {
                return( BaseDocument.LastDownloaded ); 
            }
        }


        public DateTime FirstStrokeDate
        {
            get
            {
                return( BaseDocument.FirstStrokeDate ); 
            }
        }

        #endregion DynamicProperties

        #region Other IDocument members

        public Calbelia.Pen.Ink.HandwrittenData.Document BaseDocument
        {
            get
            {
                return m_baseDoc;
            }
        }


        #endregion Other IDocument members

        #region Private fields

        // Base document
        Calbelia.Pen.Ink.HandwrittenData.Document m_baseDoc;

        #endregion Private fields
    }

    #endregion Document definition

    #endregion Document

    #region Layer

    #region Layer definition

    /// <summary>
    /// Wraps a HandwrittenData Layer. The wrapped layer is not serialized.
    /// </summary>
    [Serializable]
    internal sealed class Layer : AdaptableObject, ILayer
    {
        #region Construction / Destruction

        private Layer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Layer"/> class.
        /// </summary>
        /// <param name="baseLayer">
        /// The base layer.
        /// </param>
        public Layer( Calbelia.Pen.Ink.HandwrittenData.Layer baseLayer ) : this()
        {
            m_baseLayer = baseLayer;
        }

        /// <summary>
        /// Overload of ToString, returns a string representing the Layer only taking the
        /// DownloadId into account
        /// </summary>
        /// <returns>
        /// A string representation of the layer download id
        /// </returns>
        public override string ToString()
        {
            return BaseLayer.ToString();
        }

        #endregion Construction / Destruction

        #region ILayer member functions

        /// <summary>
        /// Gets the download id.
        /// </summary>
        /// <value>The download id.</value>
        public int DownloadId
        {
            get
            {
                return BaseLayer.DownloadId;
            }
        }

        /// <summary>
        /// Gets the index of the first stroke.
        /// </summary>
        /// <value>The index of the first stroke.</value>
        public int FirstStrokeIndex
        {
            get
            {
                return BaseLayer.FirstStrokeIndex;
            }
        }

        /// <summary>
        /// Gets the strokes count.
        /// </summary>
        /// <value>The strokes count.</value>
        public int StrokesCount
        {
            get
            {
                return BaseLayer.StrokesCount;
            }
        }

        #endregion ILayer member functions

        #region ILayerContains member functions

        /// <summary>
        /// If contained the stroke in this layer, then return true, otherwise return false.
        /// </summary>
        /// <param name="stroke">The stroke.</param>
        /// <returns></returns>
        public bool Contains( IStroke stroke )
        {
            Require.IsNotNull( stroke, "stroke" );
            // The outside stroke is unwrapped through its adapter before the test, so a stroke
            // that is not IAdaptable throws InvalidCastException.
            return BaseLayer.Contains( (Calbelia.Pen.Ink.HandwrittenData.IStroke) ( (IAdaptable) stroke ).GetAdapter( typeof( Calbelia.Pen.Ink.HandwrittenData.IStroke ) ) );
        }

        #endregion ILayerContains member functions


        #region Properties

        /// <summary>
        /// The field holds the concrete Layer, but it is exposed only as the HandwrittenData ILayer
        /// interface.
        /// </summary>
        public Calbelia.Pen.Ink.HandwrittenData.ILayer BaseLayer
        {
            get
            {
                return m_baseLayer;
            }
        }

        #endregion Properties

        #region Private fields

        [NonSerialized()]
        private Calbelia.Pen.Ink.HandwrittenData.Layer m_baseLayer;

        #endregion Private fields

        #region Log

        private static Log t = new Log();

        #endregion Log
    }

    #endregion Layer definition

    #endregion Layer

    #region LayerList

    #region LayerList definition

    /// <summary>
    /// Wraps a HandwrittenData LayerList. Each item is given out as a new Layer wrapper.
    /// </summary>
    [Serializable]
    internal sealed class LayerList : AdaptableObject, ILayerList
    {
        #region Construction / Destruction

        private LayerList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerList"/> class.
        /// </summary>
        /// <param name="baseLayerList">The base layer list.</param>
        public LayerList( Calbelia.Pen.Ink.HandwrittenData.LayerList baseLayerList ) : this()
        {
            m_baseLayerList = baseLayerList;
        }

        #endregion Construction / Destruction

        #region Enumerator

        private class Enumerator : System.Collections.IEnumerator
        {
            #region Construction / Destruction

            internal Enumerator( LayerList layerList )
            {
                m_layerList = layerList;
                m_baseEnumerator = m_layerList.BaseLayerList.GetEnumerator();
            }

            #endregion Construction / Destruction

            #region Implementation of IEnumerator

            public object Current
            {
                get
                {
                    // Every read of Current builds a new wrapper, and a null base item stays null.
                    return ( m_baseEnumerator.Current != null ) ? new Layer( (Calbelia.Pen.Ink.HandwrittenData.Layer) m_baseEnumerator.Current ) : null;
                }
            }

            public bool MoveNext()
            {
                return m_baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                m_baseEnumerator.Reset();
            }

            #endregion Implementation of IEnumerator

            #region Private fields

            LayerList m_layerList;
            System.Collections.IEnumerator m_baseEnumerator;

            #endregion Private fields

        }

        #endregion Enumerator

        #region ILayerList member functions

        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"></see> that can be used to iterate through the collection.
        /// </returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new Enumerator( this );
        }

        /// <summary>
        /// Gets the count of layers in this page.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get
            {
                return BaseLayerList.Count;
            }
        }

        /// <summary>
        /// Gets an ILayer.
        /// </summary>
        /// <value></value>
        /// <returns>the ILayer in position index in the layer list.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If index less than 0 or greater than Count.</exception>
        /// <exception cref="T:System.ArgumentNullException"><c>index</c> is null.</exception>
        public ILayer this[ int index ]
        {
            get
            {
                // A bad index raises ArgumentOutOfRangeException here; valid indexes run from 0 to
                // Count - 1.
                Require.IsTrue( index >= 0, string.Format( "index {0} must be positive", index ), typeof( System.ArgumentOutOfRangeException ) );
                Require.IsTrue( index < Count, string.Format( "index {0} must be less than Count {1}", index, Count ), typeof( System.ArgumentOutOfRangeException ) );

                return new Layer( (Calbelia.Pen.Ink.HandwrittenData.Layer) BaseLayerList[ index ] ) ;
            }
       }

        /// <summary>
        /// Gets the last.
        /// </summary>
        /// <value></value>
        public ILayer Last
        {
            get
            {
                // An empty list gives null instead of throwing.
                Calbelia.Pen.Ink.HandwrittenData.Layer baseLayer = (Calbelia.Pen.Ink.HandwrittenData.Layer) BaseLayerList.Last;
                return baseLayer != null ? new Layer( baseLayer ) : null;
            }
        }

        /// <summary>
        /// Gets from download id.
        /// </summary>
        /// <param name="downloadId">The download id.</param>
        /// <returns></returns>
        public ILayer GetFromDownloadId( int downloadId )
        {
            // Zero is accepted despite the wording "positive"; only negative ids are rejected. An
            // id with no matching layer gives null.
            Require.IsTrue( downloadId >= 0, string.Format( "downloadId {0} must be positive", downloadId ), typeof( System.ArgumentOutOfRangeException ) );
          
            Calbelia.Pen.Ink.HandwrittenData.Layer baseLayer = (Calbelia.Pen.Ink.HandwrittenData.Layer) BaseLayerList.GetFromDownloadId( downloadId );
            return baseLayer != null ? new Layer( baseLayer ) : null;
        }

        /// <summary>
        /// To array.
        /// </summary>
        /// <returns></returns>
        public ILayer[] ToArray()
        {
            // Count is read again on each pass of the loop, so the base list must not change while
            // the array is being filled.
            ILayer[] array = new ILayer[ Count ];
            for( int Index = 0; Index < Count; ++Index )
            {
                array[ Index ] = new Layer( (Calbelia.Pen.Ink.HandwrittenData.Layer) BaseLayerList[ Index ] ) ;
            }

            return array;
        }

        #endregion ILayerList member functions



        #region Properties

        /// <summary>
        /// Gets the base layer list.
        /// </summary>
        /// <value>The base layer list.</value>
        public Calbelia.Pen.Ink.HandwrittenData.LayerList BaseLayerList
        {
            get
            {
                return m_baseLayerList;
            }
        }
      
        #endregion Properties


        #region Private fields

        /// <summary>
        /// This field has no NonSerialized mark, so the base list goes through serialization with
        /// the wrapper.
        /// </summary>
        Calbelia.Pen.Ink.HandwrittenData.LayerList m_baseLayerList;

        #endregion Private fields

    }

    #endregion LayerList list definition

    #endregion LayerList

    #region Page

    #region Page definition
    
    /// <summary>
    /// Wraps a HandwrittenData Page. The wrapped page is NonSerialized, so a deserialized page has
    /// no base page.
    /// </summary>
    [Serializable]
    internal sealed class Page : AdaptableObject, IPage, ILssPage, IProperties, ILssProperties, IHistory
    {
        #region Construction / Destruction

        private Page()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Page"/> class.
        /// </summary>
        /// <param name="basePage">The base page.</param>
        public Page( Calbelia.Pen.Ink.HandwrittenData.Page basePage ) : this()
        {
            m_basePage = basePage;
        }

        /// <summary>
        /// Overload of ToString, returns a string representing the Page PageNum only
        /// </summary>
        /// <returns>
        /// A string representation of the page pagenum
        /// </returns>
        public override string ToString()
        {
            return BasePage.ToString();
        }

        #endregion Construction / Destruction

        #region IPage

        /// <summary>
        /// Hardware address to which this page is to be sent.
        /// </summary>
        /// <value>The address.</value>
        public string Address
        {
            get
            {
                return BasePage.Address;
            }
        }

        /// <summary>
        /// Gets the copy number.
        /// </summary>
        /// <value>The copy number.</value>
        /// <requirement>the range of copies is from 1 to 8 </requirement>
        public int CopyNumber
        {
            get
            {
                return BasePage.CopyNumber;
            }
        }

        /// <summary>
        /// Gets the (potentially empty)ID of the LSS pen that fetched this page(if any).
        /// </summary>
        /// <value>The pen id.</value>
        public string PenId
        {
            get
            {
                return BasePage.PenId;
            }
        }

        /// <summary>
        /// Gets the local guid of the associated IO page.
        /// </summary>
        /// <value>The io local guid of the associated IO page.</value>
        public string IoLocalGuid
        {
            get
            {
                return BasePage.IoLocalGuid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the pad data is synchronizable, meaning
        /// consistent with the related IO page (if any).
        /// </summary>
        /// <value>
        /// 	<c>true</c> if data can be synchronized; otherwise, <c>false</c>.
        /// </value>
        public bool Synchronizable
        {
            get
            {
                return BasePage.Synchronizable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [pad file provided].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [pad file provided]; otherwise, <c>false</c>.
        /// </value>
        public bool PadFileProvided
        {
            get
            {
                return BasePage.PadFileProvided;
            }
        }

        /// <summary>
        /// Gets the index(position) for this page relative to all pages from the current file.
        /// </summary>
        /// <value>The index.</value>
        public int Index
        {
            get
            {
                return BasePage.Index;
            }
        }

        /// <summary>
        /// Gets the document containing this page.
        /// </summary>
        /// <value>The containing document.</value>
        public IDocument ContainingDocument
        {
            get
            {
                // The containing document is reached through its adapter, not wrapped here; a page
                // with no containing document throws NullReferenceException.
                return (IDocument) BasePage.ContainingDocument.GetAdapter( typeof( IDocument ) );
            }
        }

        /// <summary>
        /// Gets the list of names of all layers in the page (may be empty).
        /// </summary>
        /// <value>The layers.</value>
        public ILayerList Layers
        {
            get
            {
                return new LayerList( (Calbelia.Pen.Ink.HandwrittenData.LayerList) BasePage.Layers );
            }
        }

        /// <summary>
        /// Gets the list of automatically recognized and user-defined areas. Overlapping areas
        /// are allowed.
        /// </summary>
        /// <value>The areas.</value>
        public IAreaList Areas
        {
            get
            {
                return new AreaList( (Calbelia.Pen.Ink.HandwrittenData.AreaList) BasePage.Areas );
            }
        }


        /// <summary>
        /// Gets the strokes.
        /// </summary>
        /// <value>The strokes.</value>
        public IStrokeList Strokes
        {
            get
            {
                // The cast requires the base page's strokes to be a PageStrokeList; any other
                // stroke list type throws InvalidCastException.
                return new PageStrokeList( (Calbelia.Pen.Ink.HandwrittenData.PageStrokeList) BasePage.Strokes );
            }
        }

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        /// <value>The bounds.</value>
        public Rectangle Bounds
        {
            get
            {
                return BasePage.Bounds;
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>The size.</value>
        public Size Size
        {
            get
            {
                return BasePage.Size;
            }
        }

        /// <summary>
        /// Gets the custom attributes.
        /// </summary>
        /// <value>The custom attributes.</value>
        public ICustomAttributeSet CustomAttributes
        {
            get
            {
                return new CustomAttributeSet( (Calbelia.Pen.Ink.HandwrittenData.CustomAttributeSet) BasePage.CustomAttributes );
            }
        }

        /// <summary>
        /// Gets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public ICommentList Comments
        {
            get
            {
                return new CommentList( (Calbelia.Pen.Ink.HandwrittenData.CommentList) BasePage.Comments );
            }
        }

        /// <summary>
        /// Gets the private data set.
        /// </summary>
        /// <value>The private data set.</value>
        public IPrivateDataSet PrivateDataSet
        {
            get
            {
                return BasePage.PrivateDataSet;
            }
        }

        /// <summary>
        /// Gets the lss.
        /// </summary>
        /// <value>The lss.</value>
        public ILssPage Lss
        {
            get
            {
                // Lss is resolved through the adapter mechanism like Properties and History, so an
                // adapter registered for ILssPage can take its place.
                return (ILssPage) GetAdapter( typeof( ILssPage ) );
            }
        }

        #endregion IPage

        #region IPropertiesMember

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public IProperties Properties
        {
            get
            {
                return (IProperties) GetAdapter( typeof( IProperties ) );
            }
        }

        /// <summary>
        /// Gets the lss properties.
        /// </summary>
        /// <value>The lss properties.</value>
        public ILssProperties LssProperties
        {
            get
            {
                return (ILssProperties) GetAdapter( typeof( ILssProperties ) );
            }
        }

        /// <summary>
        /// Gets the lss.
        /// </summary>
        /// <value>The lss.</value>
        ILssProperties IProperties.Lss
        {
            get
            {
                return LssProperties;
            }
        }

        #endregion IPropertiesMember

        #region IHistoryMember

        /// <summary>
        /// Gets the history.
        /// </summary>
        /// <value>The history.</value>
        public IHistory History
        {
            get
            {
                return (IHistory) GetAdapter( typeof( IHistory ) );
            }
        }

        #endregion IHistoryMember



        #region IPage Implementation

        /// <summary>
        /// Overrides the default to return the document relative pagenum if this page does not
        /// include a file-level pagenum property.
        /// </summary>
        /// <value>The page num.</value>
        public string PageNum
        {
            get
            {
                return BasePage.PageNum;
            }
        }

        #endregion IPage Implementation

        #region Dynamic Properties

        public string Activity
        {
            get
            {
                // The activity is converted to a string; a null activity throws
                // NullReferenceException here.
                return ( BasePage.Activity.ToString() );
            }
        }


        public bool IsForm
        {
            get
            {
                return( BasePage.IsForm ); 
            }
        }


        public string[] Keywords
        {
            get
            {
                // ToArray gives the caller its own copy of the keyword list.
                return BasePage.Keywords.ToArray();
            }
        }


        public string IsoLanguage
        {
            get
            {
                return( BasePage.IsoLanguage );
            }
        }


        public OrientationType Orientation
        {
            get
            {
                return( BasePage.Orientation );
            }
        }


        public string Author
        {
            get
            {
                return( BasePage.Author ); 
            }
        }


        public string Company
        {
            get
            {
                return( BasePage.Company ); 
            }
        }


        public string Comment
        {
            get
            {
                return( BasePage.Comment );
            }
        }


        public DateTime LastDownloaded
        {
            get
            {
                return( BasePage.LastDownloaded ); 
            }
        }


        public DateTime FirstStrokeDate
        {
            get
            {
                return( BasePage.FirstStrokeDate ); 
            }
        }


        public bool IsDone
        {
            get
            {
                return( BasePage.IsDone ); 
            }
        }


        public string Subject
        {
            get
            {
                return( BasePage.Subject ); 
            }
        }


        public string To
        {
            get
            {
                return( BasePage.To );
            }
        }


        public string Cc
        {
            get
            {
                return( BasePage.Cc ); 
            }
        }


        public string Bcc
        {
            get
            {
                return( BasePage.Bcc );
            }
        }


        public bool Reminder
        {
            get
            {
                return( BasePage.Reminder ); 
            }
        }


        public DateTime ToDoDueDate
        {
            get
            {
                return( BasePage.ToDoDueDate ); 
            }
        }


        public DateTime CalendarDate
        {
            get
            {
                return( BasePage.CalendarDate ); 
            }
        }


        public TimeSpan CalendarStartTime
        {
            get
            {
                return( BasePage.CalendarStartTime ); 
            }
        }


        public DateTime CalendarStartDateTime
        {
            get
            {
                return( BasePage.CalendarStartDateTime ); 
            }
        }


        public TimeSpan CalendarEndTime
        {
            get
            {
                return( BasePage.CalendarEndTime ); 
            }
        }


        public DateTime CalendarEndDateTime
        {
            get
            {
                return( BasePage.CalendarEndDateTime ); 
            }
        }

        #endregion Dynamic Properties

        #region Other IPage members

        /// <summary>
        /// Gets the base page.
        /// </summary>
        /// <value>The base page.</value>
        public Calbelia.Pen.Ink.HandwrittenData.Page BasePage
        {
            get
            {
                return m_basePage;
            }
        }


        #endregion Other IPage members

        #region Private fields

        // Base page
        [NonSerialized()]
        Calbelia.Pen.Ink.HandwrittenData.Page m_basePage;

        #endregion Private fields
    }

	#endregion Page definition

    #endregion Page
}
