using System;

namespace Calbelia.Logic
{
	/// <summary>
	/// This is an implementation of a three state boolean 
	/// It supports three values true, false , and don't care (or bottom)
	/// </summary>
	public class Bool
	{
		#region Nested types

		/// <summary>
		/// Use sbyte to gain speed in arithmetic operations
		/// True is 1, False is -1 and Bool.Bottom is 0.
		/// </summary>
		private const int FALSE = -1;
		/// <summary>
		/// The values are ordered False &lt; Bottom &lt; True, so &amp; and | can use Min and Max.
		/// Negation is a sign flip, which leaves Bottom at 0.
		/// </summary>
		private const int BOTTOM = 0;
		private const int TRUE = 1;

		#endregion Nested types

		#region Fields

		/// <summary>
		/// Holds the Bool value
		/// </summary>
		private sbyte m_val;

		/// <summary>
		/// `Don't care' or `Bottom' value. Note that (Bottom == !Bottom).
		/// </summary>
		public static readonly Bool Bottom = new Bool(BOTTOM);

		/// <summary>
		/// Another (better) name for the Bottom value to be used
		/// when in a condition testing context.
		/// </summary>
		public static readonly Bool DontCare = Bool.Bottom;

		/// <summary>
		/// Ordinary <c>false</c> value.
		/// </summary>
		public static readonly Bool False = new Bool(FALSE);

		/// <summary>
		/// Ordinary <c>true</c> value.
		/// </summary>
		public static readonly Bool True = new Bool(TRUE);
    
		#endregion Fields

		#region constructors

		/// <summary>
		/// Construct with a given raw value.
		/// </summary>
		/// <param name="val">New Bool value</param>
		protected Bool(sbyte val) { m_val = val; }
		
		#endregion construcors

		#region C# specific

		#region meta stuff

		public override string ToString()
		{
			switch(m_val)
			{
				case FALSE:
					return "Bool.False";

				case BOTTOM:
					return "Bool.Bottom";

				case TRUE:
					return "Bool.True";
	        
					default:
					// should never happen -- above cases are exhaustive
					throw new InvalidOperationException();
			}
		}

		#endregion meta stuff

		#region conversions

		/// <summary>
		/// Convertion to string
		/// </summary>
		/// <param name="b"></param>
		/// <returns>The string value of the bool</returns>
		public static implicit operator string(Bool b) 
		{	// Cast the Bool to a string
			// Unlike ToString, this gives the bare name. Any value other than True or Bottom
			// prints as "False".
			if(b.m_val == TRUE)
				return "True";
			else if(b.m_val == BOTTOM)
				return "Bottom";
			else
				return "False";
		}

		/// <summary>
		/// An expression of type Bool with a boolean used a second argument to && or ||
		/// must be convertible to bool.
		/// </summary>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator true(Bool b) { return b.m_val > BOTTOM;	}

		/// <summary>
		/// An expression of type Bool with a boolean used a second argument to && or ||
		/// must be convertible to bool.
		/// </summary>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator false(Bool b) { return b.m_val < BOTTOM; }
		
		/// <summary>
		/// Conversion from <c>bool</c> to <c>Bool</c>.
		/// </summary>
		/// <param name="b">bool type</param>
		public static implicit operator Bool(bool b) // $CONVERSION
		{
			// Reuses the shared True and False instances instead of allocating.
			return b ? True : False;
		}

		/// <summary>
		/// Explicit conversion to <c>bool</c>, would throw an exception if the value is Bottom.
		/// </summary>
		/// <param name="b">Bool to convert into a boolean</param>
		public static explicit operator bool(Bool b) // $CONVERSION
		{
			// Bottom has no bool meaning, so this cast throws. An if (b) test instead goes through
			// operator true and treats Bottom as not true, without throwing.
			if(b.m_val == BOTTOM) throw new InvalidOperationException();

			return b.m_val > BOTTOM;
		}

		#endregion conversions

		#region relational and logical operators

		/// <summary>
		/// Comparison operator implementation.
		/// </summary>
		/// <param name="b1">Bool 1 to compare</param>
		/// <param name="b2">Bool 2 to compare</param>
		/// <returns>True is both Bools are equals, false else</returns>
		public static Bool operator ==(Bool b1, Bool b2) 
		{ 
			// The result is a Bool, so if (a == b) goes through operator true. Both operands are
			// dereferenced, so comparing with null throws; test for null with ReferenceEquals.
			return b1.m_val == b2.m_val ? True : False; 
		} 


		/// <summary>
		/// Equals implementation.
		/// </summary>
		/// <param name="o">object to compare</param>
		/// <returns>True is equals false else</returns>
		public override bool Equals(object o) 
		{ 
			try 
			{ 
				// Equals(null) and a non-Bool argument both throw inside and end up returning
				// false.
				return (bool)(this == (Bool)o); 
			} 
			catch
			{ 
				return false; 
			} 
		}

		/// <summary>
		/// Not equal implementation.
		/// </summary>
		/// <param name="b1">bool 1 to compare</param>
		/// <param name="b2">bool 2 to compare</param>
		/// <returns>True is not equal, false else</returns>
		public static Bool operator !=(Bool b1, Bool b2) 
			{ return b1.m_val != b2.m_val ? True : False; }

		/// <summary>
		/// && and || cannot be overloaded, but the effect can be achieved 
		/// overloading operators &, |, and true or false
		/// Negation operator
		/// </summary>
		/// <param name="b">Bool to negate</param>
		/// <returns>The negated Bool</returns>
		public static Bool operator !(Bool b) 
		{ 
			// Allocates a new instance each time, so !True is not the same object as False. ==
			// still matches them because it compares values.
			return new Bool((sbyte)(-b.m_val)); 
		} 

		/// <summary>
		/// And operator
		/// </summary>
		/// <param name="b1">First Bool to condition the and</param>
		/// <param name="b2">Second Bool to condition the and</param>
		/// <returns>The and Bool</returns>
		public static Bool operator &(Bool b1, Bool b2) 
        {
            // Bottom acts as "don't care" and is ignored unless both sides are Bottom. True &
            // Bottom = True, False & Bottom = False, True & False = False. a && b returns a when a
            // is False, otherwise a & b.
            return new Bool(Math.Min(b1.m_val, b2.m_val)==BOTTOM ? Math.Max(b1.m_val, b2.m_val) : Math.Min(b1.m_val, b2.m_val));
        }

		/// <summary>
		/// Or operator
		/// </summary>
		/// <param name="b1">First Bool to condition the and</param>
		/// <param name="b2">Second Bool to condition the and</param>
		/// <returns>The or Bool</returns>
		public static Bool operator |(Bool b1, Bool b2)
		{
            // Mirror of &. False | Bottom = False, True | Bottom = True, True | False = True.
            return new Bool(Math.Max(b1.m_val, b2.m_val) == BOTTOM ? Math.Min(b1.m_val, b2.m_val) : Math.Max(b1.m_val, b2.m_val));
		}

		/// <summary>
		/// Get the hashcode of the Bool
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Yields -1, 0 or 1, matching Equals, which compares only the stored value.
			return this.m_val;
		}

		#endregion relational and logical operators
		
		#endregion C# specific
	}
}
