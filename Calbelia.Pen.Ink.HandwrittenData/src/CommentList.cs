/*
 * Keeps an ordered, growable list of comments by passing every operation to one private ArrayList,
 * exposed through ICommentList, enumeration and deep cloning. A static constructor registers one
 * adapter factory for this type and for the Sdk CommentList before the class is first used, so
 * adapter lookups work for either type.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System;
    using System.Resources;
    using System.Collections;
    using Calbelia.Extensibility;
    using Calbelia.ExtensionInterface;

    /// <summary>
    /// Ordered list of comments; items are not checked for type or duplicates.
    /// </summary>
    [Serializable]
	internal sealed class CommentList: AdaptableObject, ICommentList
	{
		const int InitialCapacity = 5;

		ArrayList m_comments;

		static CommentList()
		{
			IAdapterManager adapterManager = Platform.AdapterManager;
			IAdapterFactory factory = new Calbelia.Pen.Ink.HandwrittenData.CommentListAdapterFactory();
			adapterManager.RegisterAdapters(factory, typeof(CommentList));
			adapterManager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.CommentList));
		}

		public CommentList()
		{
			m_comments = new ArrayList(InitialCapacity);
		}

		public CommentList Clone()
		{
			return (CommentList)((ICloneable)this).Clone();
		}
		/// <summary>
		/// Deep copy: every comment is cloned, though each clone still shares its font.
		/// </summary>
		object ICloneable.Clone()
		{
			CommentList clone = new CommentList();
			// Copies the source's capacity, not just its count, so a clone of a list that has
			// grown to 40 slots but holds 3 comments still starts with 40 slots.
			clone.m_comments = new ArrayList(this.Comments.Capacity);

			// Each item is cast to Comment, so cloning throws InvalidCastException if any entry is
			// some other IComment implementation.
			foreach (Comment comment in this.Comments)
				clone.m_comments.Add(comment.Clone());

			return clone;
		}

		private ArrayList Comments {
			get {
				return m_comments;
			}
		}

		#region Implementation of IEnumerable
		public IEnumerator GetEnumerator() 
		{
			return Comments.GetEnumerator();
		}
		#endregion

		#region Implementation of ICommentList
		public int Count {
			get {
				return Comments.Count;
			}
		}
		#endregion

		#region Implementation of IList
		public IComment this[int index] {
			get {
				return (IComment)Comments[index];
			}
			set {
				Comments[index] = value;
			}
		}

		/// <summary>
		/// Copies the current items into a new array, so later changes to the list do not show in
		/// it.
		/// </summary>
		public IComment[] ToArray() 
		{
			return (IComment[])Comments.ToArray(typeof(IComment));
		}

		public int Add(IComment comment) 
		{
			return Comments.Add(comment);
		}

		public void AddRange(IComment[] comments) 
		{
			Comments.AddRange(comments);
		}

		public void AddRange(ICommentList comments) 
		{
			// The other list is copied to an array before anything is appended, so passing this
			// same list appends a copy of its items and doubles it.
			AddRange(comments.ToArray());
		}

		public IComment[] GetRange(int index, int count)
		{
			
			// Throws if index and count do not describe a range inside the list.
			return (IComment[])Comments.GetRange(index, count).ToArray(typeof(IComment));
		}

		public bool Contains(IComment comment) 
		{
			return Comments.Contains(comment);
		}

		public int IndexOf(IComment comment)
		{
			// Returns -1 when the comment is absent.
			return Comments.IndexOf(comment);
		}

		public void Insert(int index, IComment comment) 
		{
			Comments.Insert(index, comment);
		}

		public void Remove(IComment comment)
		{
			// Removes only the first entry equal to the comment and does nothing when none
			// matches.
			Comments.Remove(comment);
		}

		public void RemoveAt(int index)
		{
			Comments.RemoveAt(index);
		}

		public void Clear()
		{
			Comments.Clear();
		}
		#endregion
	}
}
