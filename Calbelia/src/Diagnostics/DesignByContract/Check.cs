/*
 * Enforces design-by-contract conditions. Each internal Verify method tests one condition and
 * returns at once when it holds. The conditions are truth, falsehood, implication, regex match,
 * null or not null, equality, reference identity, empty string and integer range. On failure it
 * builds a text from the kind label in propertyType, the caller name from FailingMethodName and an
 * optional message, writes it to the shared static log through LogError, and then throws. The
 * exception is a PreconditionException, ArgumentNullException or ArgumentOutOfRangeException, or
 * an instance of a caller-chosen exception type created by reflection.
 */
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Diagnostics.DesignByContract
{
	/// <summary>
	/// The Check class provides a library of DBC enforcement methods.
	/// </summary>
	[Serializable]
	public sealed class Check
	{
        /// <summary>
        /// One logger shared by every call. LogError writes violation texts to it and
        /// FailingMethodName writes warnings to it.
        /// </summary>
        [NonSerialized]
        static Calbelia.Diagnostics.Log.Log log = new Calbelia.Diagnostics.Log.Log();

		//	English words that form violation messages
		internal const String PRE						= "Precondition";
		internal const String ASSERT					= "Assertion";
		/// <summary>
		/// EXPECTED and ACTUAL frame the two values in AreEqualViolationMessage, while the three
		/// EXPECTED_ strings are the whole wording for the not-equal, same and not-same cases, with
		/// no values printed.
		/// </summary>
		internal const String EXPECTED					= "Expected";
		internal const String EXPECTED_SAME				= "Expected same";
		internal const String EXPECTED_NOTSAME			= "Expected not same";
		internal const String EXPECTED_NOTEQUAL			= "Expected not equal";
		internal const String ACTUAL					= "but was";
		/// <summary>
		/// DOES_NOT_IMPLY, DOES_NOT_MATCH and NOT_IN_RANGE sit between two angle-bracketed
		/// operands, as in &lt;True&gt; does not logically imply &lt;False&gt;.
		/// </summary>
		internal const String DOES_NOT_IMPLY			= "does not logically imply";
		internal const String DOES_NOT_MATCH			= "does not match regex";
		internal const String NOT_IN_RANGE				= "not in range";

		// internal class methods

		internal static void VerifyIsTrue(String propertyType, Boolean property)
		{
			// Passes silently when property is true. Every failure here throws
			// PreconditionException, whatever label propertyType carries.
			if(property)
				return;

			 // The log text has the shape <propertyType> violated : <caller>, and the caller part
			 // is only computed on this failure path.
			 String logMessage = string.Format("{0} violated : {1}", propertyType, FailingMethodName);
			// The log is written before the throw, so the violation is recorded even if a caller
			// catches and swallows the exception.
			LogError(logMessage);
			throw new PreconditionException();
		}

		internal static void VerifyIsTrue(String propertyType, Boolean property, String message)
		{
			if(property)
				return;

			 // The caller's message goes into the log line and, unchanged, into the exception.
			 String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, message);
			LogError(logMessage);
			throw new PreconditionException(message);
		}

		internal static void VerifyIsTrue(String propertyType, Boolean property, String message, Exception inner)
		{
			if(property)
				return;

			 // inner.Message is read for the log line, so inner must not be null here; it is also
			 // chained as the new exception's InnerException.
			 String logMessage = string.Format("{0} violated : {1} : {2} : {3}", propertyType, FailingMethodName, message, inner.Message);
			LogError(logMessage);
			throw new PreconditionException(message, inner);
		}

		internal static void 	VerifyIsTrue(String propertyType, Boolean property, String message, Type exceptionType)
		{
			// The type test runs before the condition, so a wrong exceptionType throws
			// ArgumentException even when the condition holds. IsSubclassOf is strict:
			// typeof(ArgumentException) passes, but typeof(Exception) itself is rejected.
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(property)
				return;

			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, message);
			LogError(logMessage);
			// InvokeMember with CreateInstance calls the public constructor of exceptionType that
			// accepts one String. A type without such a constructor makes reflection throw its own
			// exception in place of the contract one.
			throw (Exception) exceptionType.InvokeMember(String.Empty, System.Reflection.BindingFlags.CreateInstance, null, null, new Object[] {message});
		}

		internal static void VerifyIsTrue(String propertyType, Boolean property, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(property)
				return;
			
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, message);
			LogError(logMessage);
			// Here the constructor of exceptionType must accept a String and an Exception, in that
			// order. The log line leaves out inner.Message.
			throw  (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message, inner} );
		}

		/// <summary>
		/// Mirror of VerifyIsTrue: returns when property is false and reports a violation when it
		/// is true.
		/// </summary>
		internal static void VerifyIsFalse(String propertyType, Boolean property)
		{
			if(!property)
				return;

			String logMessage = string.Format("{0} violated : {1}", propertyType, FailingMethodName);
			LogError(logMessage);
			// A true property is still reported as PreconditionException with no message; the
			// detail is only in the log.
			throw new PreconditionException();
		}

		internal static void VerifyIsFalse(String propertyType, Boolean property, String message)
		{
			if(!property)
				return;

			// Same log shape as the matching VerifyIsTrue overload, with the message appended
			// after the caller name.
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, message);
			LogError(logMessage);
			throw new PreconditionException(message);
		}

		internal static void VerifyIsFalse(String propertyType, Boolean property, String message, Exception inner)
		{
			if(!property)
				return;

			// As in VerifyIsTrue, inner must be non-null because its Message is logged.
			String logMessage = string.Format("{0} violated : {1} : {2} : {3}", propertyType, FailingMethodName, message, inner.Message);
			LogError(logMessage);
			throw new PreconditionException(message, inner);
		}

		internal static void 	VerifyIsFalse(String propertyType, Boolean property, String message, Type exceptionType)
		{

			// Same strict exception type check as the VerifyIsTrue overloads, done before the
			// property is looked at.
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!property)
				return;

			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, message);
			LogError(logMessage);
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyIsFalse(String propertyType, Boolean property, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!property)
				return;
			
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, message);
			LogError(logMessage);
			// The constructor of exceptionType must take (String, Exception), and both message and
			// inner are passed through.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message, inner} );
		}

		internal static void VerifyImplies(String propertyType, Boolean hypothesis, Boolean consequence)
		{
			// Implication fails only when hypothesis is true and consequence is false. Traced:
			// (false, anything) returns, and (true, true) returns. (true, false) reaches the throw
			// with the text <True> does not logically imply <False>, since Boolean prints as True
			// or False.
			if(!hypothesis || consequence)
				return;
			
			// String.Empty selects the helper's form without a leading message.
			String violationMessage = ImplicationViolationMessage(hypothesis, consequence, String.Empty);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);

			LogError(logMessage);
			throw new PreconditionException(violationMessage);
		}

		internal static void VerifyImplies(String propertyType, Boolean hypothesis, Boolean consequence, String message)
		{
			if(!hypothesis || consequence)
				return;
				
			String violationMessage = ImplicationViolationMessage(hypothesis, consequence, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);

			LogError(logMessage);
			// The exception message is the built violation text, so it already contains the
			// caller's message followed by the operands.
			throw new PreconditionException(violationMessage);
		}

		internal static void VerifyImplies(String propertyType, Boolean hypothesis, Boolean consequence, String message, Exception inner)
		{
			if(!hypothesis || consequence)
				return;

			String violationMessage = ImplicationViolationMessage(hypothesis, consequence, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The violation text, not the raw message, becomes the exception message, and inner is
			// chained.
			throw new PreconditionException(violationMessage, inner);
		}

		internal static void VerifyImplies(String propertyType, Boolean hypothesis, Boolean consequence, String message, Type exceptionType)
		{			
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!hypothesis || consequence)
				return;
				
			String violationMessage = ImplicationViolationMessage(hypothesis, consequence, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// This overload hands the raw message, not the violation text, to the custom
			// exception, so the operands appear only in the log.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyImplies(String propertyType, Boolean hypothesis, Boolean consequence, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!hypothesis || consequence)
				return;
			
			String violationMessage = ImplicationViolationMessage(hypothesis, consequence, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The (String, Exception) constructor receives the raw message and inner; the operands
			// reach only the log.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message, inner} );
		}

		internal static void 	VerifyRegExMatch(String propertyType, String input, String pattern)
		{
			// Regex.IsMatch succeeds on a match anywhere in input unless the pattern is anchored.
			// Input abc123 with pattern \d+ passes, while ^\d+$ fails it. A null input or pattern
			// makes Regex throw ArgumentNullException before any logging.
			if(Regex.IsMatch(input, pattern))
				return;

			// Failure text example: <abc> does not match regex <^\d+$>.
			String violationMessage = RegExMatchViolationMessage(input, pattern, String.Empty);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}

		internal static void 	VerifyRegExMatch(String propertyType, String input, String pattern, String message)
		{
			if(Regex.IsMatch(input, pattern))
				return;

			String violationMessage = RegExMatchViolationMessage(input, pattern, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}

		internal static void 	VerifyRegExMatch(String propertyType, String input, String pattern, String message, Exception inner)
		{
			if(Regex.IsMatch(input, pattern))
				return;

			String violationMessage = RegExMatchViolationMessage(input, pattern, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The violation text becomes the message of the PreconditionException, with inner
			// chained.
			throw new PreconditionException(violationMessage, inner);
		}

		internal static void 	VerifyRegExMatch(String propertyType, String input, String pattern, String message, Type exceptionType)
		{			
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(Regex.IsMatch(input, pattern))
				return;

			String violationMessage = RegExMatchViolationMessage(input, pattern, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// Unlike the other custom-type overloads, the exception here is built from logMessage,
			// so it carries the kind label, the caller name and the violation text.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {logMessage});
		}

		internal static void 	VerifyRegExMatch(String propertyType, String input, String pattern, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(Regex.IsMatch(input, pattern))
				return;

			String violationMessage = RegExMatchViolationMessage(input, pattern, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// As above, logMessage and inner go to the (String, Exception) constructor of
			// exceptionType.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {logMessage, inner} );
		}

		internal static void VerifyIsNotNull(String propertyType, Object parameter)
		{
			// A null parameter fails, and this overload throws ArgumentNullException with no
			// parameter name.
			if(parameter != null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter null", propertyType, FailingMethodName);
			LogError(logMessage);

			throw new ArgumentNullException();
		}
		internal static void VerifyIsNotNull(String propertyType, Object parameter, String parameterName)
		{
			if(parameter != null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter null : {2}", propertyType, FailingMethodName, parameterName);
			LogError(logMessage);

			// parameterName becomes the ParamName of the ArgumentNullException.
			throw new ArgumentNullException(parameterName);
		}
		internal static void VerifyIsNotNull(String propertyType, Object parameter, String parameterName, String message)
		{
			if(parameter != null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter null : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			// ArgumentNullException(String, String) takes the parameter name first and the message
			// second.
			throw new ArgumentNullException(parameterName, message);
		}
		internal static void VerifyIsNotNull(String propertyType, Object parameter, String parameterName, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(parameter != null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter null : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			// Only message reaches the custom exception; parameterName appears in the log line
			// alone.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyIsNull(String propertyType, Object parameter)
		{
			// Inverse of VerifyIsNotNull: a non-null value fails and is reported as
			// ArgumentOutOfRangeException, not as a null-specific type.
			if(parameter == null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not null", propertyType, FailingMethodName);
			LogError(logMessage);

			throw new ArgumentOutOfRangeException();
		}
		internal static void VerifyIsNull(String propertyType, Object parameter, String parameterName)
		{
			if(parameter == null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not null : {2}", propertyType, FailingMethodName, parameterName);
			LogError(logMessage);

			throw new ArgumentOutOfRangeException(parameterName);
		}
		internal static void VerifyIsNull(String propertyType, Object parameter, String parameterName, String message)
		{
			if(parameter == null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not null : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			// ArgumentOutOfRangeException(String, String) also takes the name first, then the
			// message.
			throw new ArgumentOutOfRangeException(parameterName, message);
		}
		internal static void VerifyIsNull(String propertyType, Object parameter, String parameterName, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(parameter == null)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not null : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			// Only message reaches the custom exception; parameterName is logged but not passed.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyAreEqual(String propertyType, Object expected, Object actual)
		{
			// Object.Equals treats two nulls as equal and one null as unequal, so a null expected
			// is compared without throwing.
			if(Object.Equals(expected, actual))
				return;
				
			// An empty message gives "Expected <a> but was <b>". A null value prints as empty
			// text.
			String violationMessage = AreEqualViolationMessage(expected, actual, String.Empty);
			// The log line wraps the violation text, e.g. <kind> violated : <caller> : Expected
			// <5> but was <6>.
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}
		internal static void VerifyAreEqual(String propertyType, Object expected, Object actual, String message)
		{
			if(Object.Equals(expected, actual))
				return;
            
			// A non-empty message is put in front with a comma: message, Expected <5> but was <6>.
			String violationMessage = AreEqualViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}

		internal static void VerifyAreEqual(String propertyType, Object expected, Object actual, String message, Exception inner)
		{
			if(Object.Equals(expected, actual))
				return;
				
			String violationMessage = AreEqualViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The exception message is the full violation text including both values, and inner is
			// chained.
			throw new PreconditionException(violationMessage, inner);
		}

		internal static void VerifyAreEqual(String propertyType, Object expected, Object actual, String message, Type exceptionType)
		{			
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(Object.Equals(expected, actual))
				return;
            
			String violationMessage = AreEqualViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The custom exception gets only the raw message; the expected and actual values reach
			// the log alone.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyAreEqual(String propertyType, Object expected, Object actual, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(Object.Equals(expected, actual))
				return;
            
			String violationMessage = AreEqualViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message, inner} );
		}

		internal static void VerifyAreNotEqual(String propertyType, Object obj1, Object obj2)
		{
			// Equality is decided by obj1's own Equals override, so the outcome follows obj1's
			// type. Two boxed 5s count as equal and make this check fail.
			if(!obj1.Equals(obj2))
				return;
				
			// The text says only Expected not equal; neither value is printed.
			String violationMessage = AreNotEqualViolationMessage(obj1, obj2, String.Empty);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}
		internal static void VerifyAreNotEqual(String propertyType, Object obj1, Object obj2, String message)
		{
			if(!obj1.Equals(obj2))
				return;
				
			String violationMessage = AreNotEqualViolationMessage(obj1, obj2, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}
		internal static void VerifyAreNotEqual(String propertyType, Object obj1, Object obj2, String message, Exception inner)
		{
			if(!obj1.Equals(obj2))
				return;
				
			String violationMessage = AreNotEqualViolationMessage(obj1, obj2, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage, inner);
		}
		internal static void VerifyAreNotEqual(String propertyType, Object obj1, Object obj2, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!obj1.Equals(obj2))
				return;
				
			String violationMessage = AreNotEqualViolationMessage(obj1, obj2, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The custom exception receives the raw message only.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}
		internal static void VerifyAreNotEqual(String propertyType, Object obj1, Object obj2, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!obj1.Equals(obj2))
				return;
				
			String violationMessage = AreNotEqualViolationMessage(obj1, obj2, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message, inner} );
		}

		internal static void VerifyAreSame(String propertyType, Object expected, Object actual)
		{
			// ReferenceEquals compares identity, not content. Two null references pass, but two
			// separately boxed copies of the same int are different objects and fail.
			if(Object.ReferenceEquals(expected, actual))
				return;
				
			// The same-reference message names no values, only the EXPECTED_SAME wording.
			String violationMessage = AreSameViolationMessage(expected, actual, String.Empty);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}
		internal static void VerifyAreSame(String propertyType, Object expected, Object actual, String message)
		{
			if(Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}
		internal static void VerifyAreSame(String propertyType, Object expected, Object actual, String message, Exception inner)
		{
			if(Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage, inner);
		}
		internal static void VerifyAreSame(String propertyType, Object expected, Object actual, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyAreSame(String propertyType, Object expected, Object actual, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message, inner} );
		}

		internal static void VerifyAreNotSame(String propertyType, Object expected, Object actual)
		{
			// Fails only when both arguments are the same object, which includes both being null.
			if(!Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreNotSameViolationMessage(expected, actual, String.Empty);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}
		internal static void VerifyAreNotSame(String propertyType, Object expected, Object actual, String message)
		{
			if(!Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreNotSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage);
		}
		internal static void VerifyAreNotSame(String propertyType, Object expected, Object actual, String message, Exception inner)
		{
			if(!Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreNotSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw new PreconditionException(violationMessage, inner);
		}
		internal static void VerifyAreNotSame(String propertyType, Object expected, Object actual, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreNotSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyAreNotSame(String propertyType, Object expected, Object actual, String message, Type exceptionType, Exception inner)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(!Object.ReferenceEquals(expected, actual))
				return;
				
			String violationMessage = AreNotSameViolationMessage(expected, actual, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The (String, Exception) constructor of exceptionType receives the raw message and
			// inner.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message, inner} );
		}

		internal static void VerifyIsNotEmpty(String propertyType, String parameter)
		{
			// Both null and "" fail; any string of length one or more, even a single space,
			// passes.
			if(parameter != null && 0 < parameter.Length)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter empty", propertyType, FailingMethodName);
			LogError(logMessage);

			// Reported as ArgumentOutOfRangeException with no name or message; the detail is only
			// in the log.
			throw new ArgumentOutOfRangeException();
		}
		internal static void VerifyIsNotEmpty(String propertyType, String parameter, String parameterName)
		{
			if(parameter != null && 0 < parameter.Length)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter empty : {2}", propertyType, FailingMethodName, parameterName);
			LogError(logMessage);

			throw new ArgumentOutOfRangeException(parameterName);
		}
		internal static void VerifyIsNotEmpty(String propertyType, String parameter, String parameterName, String message)
		{
			if(parameter != null && 0 < parameter.Length)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter empty : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			throw new ArgumentOutOfRangeException(parameterName, message);
		}
		internal static void VerifyIsNotEmpty(String propertyType, String parameter, String parameterName, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			// The exception type is validated before the string, so a bad type throws even for a
			// non-empty string.
			if(parameter != null && 0 < parameter.Length)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter empty : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyIsEmpty(String propertyType, String parameter)
		{
			// Only the exact empty string passes. Null fails along with every non-empty string,
			// and both cases are logged as parameter not empty.
			if(parameter != null && parameter.Length == 0)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not empty", propertyType, FailingMethodName);
			LogError(logMessage);

			throw new ArgumentOutOfRangeException();
		}
		internal static void VerifyIsEmpty(String propertyType, String parameter, String parameterName)
		{
			if(parameter != null && parameter.Length == 0)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not empty : {2}", propertyType, FailingMethodName, parameterName);
			LogError(logMessage);

			throw new ArgumentOutOfRangeException(parameterName);
		}
		internal static void VerifyIsEmpty(String propertyType, String parameter, String parameterName, String message)
		{
			if(parameter != null && parameter.Length == 0)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not empty : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			throw new ArgumentOutOfRangeException(parameterName, message);
		}
		internal static void VerifyIsEmpty(String propertyType, String parameter, String parameterName, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(parameter != null && parameter.Length == 0)
				return;

			String logMessage = string.Format("{0} violated : {1} : parameter not empty : {2} : {3}", propertyType, FailingMethodName, parameterName, message);
			LogError(logMessage);

			// Only message reaches the custom exception; parameterName stays in the log.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {message});
		}

		internal static void VerifyInRange(String propertyType, int parameter, int bottom, int top)
		{
			// Bounds are inclusive on both ends: with bottom 1 and top 10, the values 1 and 10
			// pass and 11 fails with <11> not in range <1..10>. If bottom is greater than top,
			// every value fails.
			if(parameter >= bottom && parameter <= top)
				return;

			String violationMessage = InRangeViolationMessage(parameter, bottom, top, String.Empty);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// The violation text is only logged; this exception carries no parameter name or
			// message.
			throw new ArgumentOutOfRangeException();
		}

		internal static void VerifyInRange(String propertyType, int parameter, String parameterName, int bottom, int top)
		{
			if(parameter >= bottom && parameter <= top)
				return;

			String violationMessage = InRangeViolationMessage(parameter, bottom, top, String.Empty);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// Here the violation text becomes the exception message, with parameterName as
			// ParamName.
			throw new ArgumentOutOfRangeException(parameterName, violationMessage);
		}

		internal static void VerifyInRange(String propertyType, int parameter, String parameterName, int bottom, int top, String message)
		{
			if(parameter >= bottom && parameter <= top)
				return;

			String violationMessage = InRangeViolationMessage(parameter, bottom, top, message);
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, violationMessage);
			LogError(logMessage);

			// This overload passes the failing value as ActualValue and the whole log line as the
			// message, so the exception text repeats the kind label and the caller name.
			throw new ArgumentOutOfRangeException(parameterName, parameter, logMessage);
		}

		internal static void VerifyInRange(String propertyType, int parameter, String parameterName, int bottom, int top, String message, Type exceptionType)
		{
			if(!exceptionType.IsSubclassOf(typeof(Exception)))
				throw new ArgumentException("Should be a subtypeof Exception", "exceptionType");

			if(parameter >= bottom && parameter <= top)
				return;
				
			// This overload skips InRangeViolationMessage, so neither the log nor the exception
			// shows the value or bounds; only the caller's message follows the caller name.
			String logMessage = string.Format("{0} violated : {1} : {2}", propertyType, FailingMethodName, message);
			LogError(logMessage);

			// The exception receives logMessage through a one-String constructor.
			throw (Exception) exceptionType.InvokeMember(
				String.Empty,
				System.Reflection.BindingFlags.CreateInstance,
				null,
				null,
				new Object[] {logMessage});
		}

		// private static utility methods

		static void LogError(String logMessage)
		{
			// Every violation passes through here to the Error level of the shared log.
			log.Error(logMessage);
		}

		static String AreEqualViolationMessage(Object expected, Object actual, String message)
		{
		    // == on strings compares contents, so only an empty message takes the short form. A
		    // null message is not equal to String.Empty and falls to the longer form, where it
		    // prints as nothing and leaves the text starting with a comma.
		    if (message == String.Empty)
				return String.Format("{0} <{1}> {2} <{3}>", EXPECTED, expected, ACTUAL, actual);

			// Values are shown through their ToString, so two objects with the same ToString can
			// print identically even though Equals failed.
			return string.Format("{0}, {1} <{2}> {3} <{4}>", message, EXPECTED, expected, ACTUAL, actual);
		}

		static String AreNotEqualViolationMessage(Object obj1, Object obj2, String message)
		{
			if(message == String.Empty)
				return EXPECTED_NOTEQUAL;

			return String.Format("{0}, {1}", message, EXPECTED_NOTEQUAL);
		}

		/// <summary>
		/// Same empty-message rule as AreEqualViolationMessage: either the constant alone, or the
		/// message, a comma and the constant.
		/// </summary>
		static String AreSameViolationMessage(Object expected, Object actual, String message)
		{
			if(message == String.Empty)
				return EXPECTED_SAME;
                
			return String.Format("{0}, {1}", message, EXPECTED_SAME);
		}

		static String AreNotSameViolationMessage(Object obj1, Object obj2, String message)
		{
			if(message == String.Empty)
				return EXPECTED_NOTSAME;

			return String.Format("{0}, {1}", message, EXPECTED_NOTSAME);
		}

		/// <summary>
		/// Example: with message x and (true, false), the result is x, &lt;True&gt; does not
		/// logically imply &lt;False&gt;.
		/// </summary>
		static String ImplicationViolationMessage(Boolean hypothesis, Boolean consequence, String message)
		{
			if(message == String.Empty)
				return String.Format("<{0}> {1} <{2}>", hypothesis, DOES_NOT_IMPLY, consequence);

			return string.Format("{0}, <{1}> {2} <{3}>", message, hypothesis, DOES_NOT_IMPLY, consequence);
		}

		/// <summary>
		/// Example with message bad id: bad id, &lt;abc&gt; does not match regex &lt;^\d+$&gt;.
		/// </summary>
		static String RegExMatchViolationMessage(String input, String pattern, String message)
		{
			if(message == String.Empty)
				return String.Format("<{0}> {1} <{2}>", input, DOES_NOT_MATCH, pattern);

			return String.Format("{0}, <{1}> {2} <{3}>", message, input, DOES_NOT_MATCH, pattern);
		}

		/// <summary>
		/// Example: -3 against 0..100 with message too low gives too low, &lt;-3&gt; not in range
		/// &lt;0..100&gt;.
		/// </summary>
		static String InRangeViolationMessage(int parameter, int bottom, int top, String message)
		{
			if(message == String.Empty)
				return String.Format("<{0}> {1} <{2}..{3}>", parameter, NOT_IN_RANGE, bottom, top);

			return String.Format("{0}, <{1}> {2} <{3}..{4}>", message, parameter, NOT_IN_RANGE, bottom, top);
		}

		/// <summary>
		/// The result is the FullName of a type returned by StackServices.GetCallerType, not a
		/// method name. The getter runs only when a string.Format on a failure path reads it, so a
		/// stack trace is taken only for violations.
		/// </summary>
		static String FailingMethodName
		{
			get
			{
				// The StackTrace is taken inside this getter, so its top frames belong to Check
				// itself; typeof(Check) is passed along with it to GetCallerType.
				StackTrace stackTrace = new StackTrace();

				try
				{
					return StackServices.GetCallerType(stackTrace, typeof(Check)).FullName;
				}

				catch(Exception ex)
				{
					// A failure to find the caller is logged as a warning and turned into a
					// placeholder text. The original violation is then still logged and thrown,
					// not replaced by this exception.
					log.Warning(ex);
					return String.Format("Unknown failing method, reason: {0}", ex.Message);
				}
			} 
		}
	}
}	//	namespace DesignByContract
