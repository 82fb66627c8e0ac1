using System;
using System.Diagnostics;

namespace Calbelia.Diagnostics.DesignByContract
{
    /// <summary>
    /// Asserts can be used to verify some internal code requirement but 
    /// be disabled in a release build
	/// These are usefull to check the return state of internal functions.
    /// </summary>
    public sealed class Assert
    {
        /// <summary>
        /// Verifies that value is true.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsTrue(bool property)
        {
            // Because of [Conditional("DEBUG")], the compiler drops calls to this method,
            // including evaluation of their arguments, whenever DEBUG is not defined in the
            // calling assembly. Side effects inside the arguments must therefore not be relied on.
            Check.VerifyIsTrue("Assertion", property);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsTrue(bool property, string message)
        {
            // The "Assertion" label lets Check tell these internal-state failures apart from
            // argument failures raised through Require.
            Check.VerifyIsTrue("Assertion", property, message);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsTrue(bool property, string message, Exception inner)
        {
            Check.VerifyIsTrue("Assertion", property, message, inner);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsTrue(bool property, string message, Type exceptionType)
        {
            // exceptionType must derive from DesignByContractException. In release builds this
            // check is not compiled at the call site, so a bad type can go unnoticed there.
            Check.VerifyIsTrue("Assertion", property, message, exceptionType);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsTrue(bool property, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyIsTrue("Assertion", property, message, exceptionType, inner);
        }
		
        /// <summary>
        /// Verifies that value is false.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsFalse(bool property)
        {
            // This is removed from non-DEBUG builds like every Conditional method here, so the
            // check costs nothing in release.
            Check.VerifyIsFalse("Assertion", property);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsFalse(bool property, string message)
        {
            Check.VerifyIsFalse("Assertion", property, message);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsFalse(bool property, string message, Exception inner)
        {
            Check.VerifyIsFalse("Assertion", property, message, inner);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsFalse(bool property, string message, Type exceptionType)
        {
            Check.VerifyIsFalse("Assertion", property, message, exceptionType);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsFalse(bool property, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyIsFalse("Assertion", property, message, exceptionType, inner);
        }

        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a DesignByContractException.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Implies(bool hypothesis, bool consequence)
        {
            // This passes whenever hypothesis is false. Both operands are evaluated only in DEBUG
            // builds, because the whole call is omitted otherwise.
            Check.VerifyImplies("Assertion", hypothesis, consequence);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Implies(bool hypothesis, bool consequence, string message)
        {
            Check.VerifyImplies("Assertion", hypothesis, consequence, message);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Implies(bool hypothesis, bool consequence, string message, Exception inner)
        {
            Check.VerifyImplies("Assertion", hypothesis, consequence, message, inner);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Implies(bool hypothesis, bool consequence, string message, Type exceptionType)
        {
            Check.VerifyImplies("Assertion", hypothesis, consequence, message, exceptionType);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Implies(bool hypothesis, bool consequence, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyImplies("Assertion", hypothesis, consequence, message, exceptionType, inner);
        }

        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; 
        /// otherwise generate a DesignByContractException.
        /// </summary>
        [Conditional("DEBUG")]
        public static void RegExMatch(string input, string pattern)
        {
            // The regular expression work is skipped entirely outside DEBUG builds, which keeps
            // costly patterns out of release code paths.
            Check.VerifyRegExMatch("Assertion", input, pattern);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a DesignByContractException with the given supplied message if it fails.
        /// </summary>
        [Conditional("DEBUG")]
        public static void RegExMatch(string input, string pattern, string message)
        {
            Check.VerifyRegExMatch("Assertion", input, pattern, message);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a DesignByContractException with the given supplied message and inner exception if it fails.
        /// </summary>
        [Conditional("DEBUG")]
        public static void RegExMatch(string input, string pattern, string message, Exception inner)
        {
            Check.VerifyRegExMatch("Assertion", input, pattern, message, inner);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a exception of given type (must inherit from DesignByContractException) with the given supplied message if it fails.
        /// </summary>
        [Conditional("DEBUG")]
        public static void RegExMatch(string input, string pattern, string message, Type exceptionType)
        {
            Check.VerifyRegExMatch("Assertion", input, pattern, message, exceptionType);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a exception of given type (must inherit from DesignByContractException) with the given supplied message and inner exception if it fails.
        /// </summary>
        [Conditional("DEBUG")]
        public static void RegExMatch(string input, string pattern, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyRegExMatch("Assertion", input, pattern, message, exceptionType, inner);
        }
        
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a DesignByContractException
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreEqual(object expected, object actual)
        {
            // Equality semantics are the same as Require.AreEqual, but the check applies only in
            // DEBUG builds.
            Check.VerifyAreEqual("Assertion", expected, actual);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreEqual(object expected, object actual, string message)
        {
            Check.VerifyAreEqual("Assertion", expected, actual, message);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreEqual(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreEqual("Assertion", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreEqual(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreEqual("Assertion", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreEqual(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreEqual("Assertion", expected, actual, message, exceptionType, inner);
        }
		
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a DesignByContractException
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotEqual(object expected, object actual)
        {
            Check.VerifyAreNotEqual("Assertion", expected, actual);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotEqual(object expected, object actual, string message)
        {
            Check.VerifyAreNotEqual("Assertion", expected, actual, message);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotEqual(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreNotEqual("Assertion", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotEqual(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreNotEqual("Assertion", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotEqual(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreNotEqual("Assertion", expected, actual, message, exceptionType, inner);
        }
 		
		
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a DesignByContractException
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object expected, object actual)
        {
            // This compares references, not Equals, and is active in DEBUG builds only.
            Check.VerifyAreSame("Assertion", expected, actual);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object expected, object actual, string message)
        {
            Check.VerifyAreSame("Assertion", expected, actual, message);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a DesignByContractException
        /// with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreSame("Assertion", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreSame("Assertion", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreSame("Assertion", expected, actual, message, exceptionType, inner);
        }
		
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a DesignByContractException
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotSame(object expected, object actual)
        {
            Check.VerifyAreNotSame("Assertion", expected, actual);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotSame(object expected, object actual, string message)
        {
            Check.VerifyAreNotSame("Assertion", expected, actual, message);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a DesignByContractException
        /// with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotSame(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreNotSame("Assertion", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotSame(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreNotSame("Assertion", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotSame(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreNotSame("Assertion", expected, actual, message, exceptionType, inner);
        }

        /// <summary>
        /// Verifies that provided object is not null, otherwise throws a DesignByContractException exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotNull(object parameter)
        {
            // In release builds a null value passes through silently. Code that must reject null
            // in every build should use Require.IsNotNull.
            Check.VerifyIsNotNull("Assertion", parameter);
        }
        /// <summary>
        /// Same as IsNotNull(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotNull(object parameter, string parameterName)
        {
            Check.VerifyIsNotNull("Assertion", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsNotNull(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotNull(object parameter, string parameterName, string message)
        {
            Check.VerifyIsNotNull("Assertion", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsNotNull(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotNull(object parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsNotNull("Assertion", parameter, parameterName, message, exceptionType);
        }
		
        /// <summary>
        /// Verifies that provided object is null, otherwise throws a DesignByContractException exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNull(object parameter)
        {
            Check.VerifyIsNull("Assertion", parameter);
        }
        /// <summary>
        /// Same as IsNull(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNull(object parameter, string parameterName)
        {
            Check.VerifyIsNull("Assertion", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsNull(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNull(object parameter, string parameterName, string message)
        {
            Check.VerifyIsNull("Assertion", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsNull(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNull(object parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsNull("Assertion", parameter, parameterName, message, exceptionType);
        }

        /// <summary>
        /// Verifies that provided string is not empty, otherwise throws a DesignByContractException exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotEmpty(string parameter)
        {
            // Empty and null handling is left to Check.VerifyIsEmpty and Check.VerifyIsNotEmpty.
            Check.VerifyIsNotEmpty("Assertion", parameter);
        }
        /// <summary>
        /// Same as IsNotEmpty(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotEmpty(string parameter, string parameterName)
        {
            Check.VerifyIsNotEmpty("Assertion", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsNotEmpty(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotEmpty(string parameter, string parameterName, string message)
        {
            Check.VerifyIsNotEmpty("Assertion", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsNotEmpty(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotEmpty(string parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsNotEmpty("Assertion", parameter, parameterName, message, exceptionType);
        }
		
        /// <summary>
        /// Verifies that provided string is empty, otherwise throws a DesignByContractException exception.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsEmpty(string parameter)
        {
            Check.VerifyIsEmpty("Assertion", parameter);
        }
        /// <summary>
        /// Same as IsEmpty(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsEmpty(string parameter, string parameterName)
        {
            Check.VerifyIsEmpty("Assertion", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsEmpty(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsEmpty(string parameter, string parameterName, string message)
        {
            Check.VerifyIsEmpty("Assertion", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsEmpty(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsEmpty(string parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsEmpty("Assertion", parameter, parameterName, message, exceptionType);
        }

        /// <summary>
        /// Checks that parameter is within (bottom..top).
        /// </summary>
        public static void InRange(int parameter, int bottom, int top)
        {
            // These InRange overloads carry no Conditional attribute, so they run in every build,
            // unlike the rest of Assert. They also report under the "Precondition" label rather
            // than "Assertion".
            Check.VerifyInRange("Precondition", parameter, bottom, top);
        }
        /// <summary>
        /// Same as InRange(parameter, bottom, top) but the parameter name is added to the exception message.
        /// </summary>
        public static void InRange(int parameter, string parameterName, int bottom, int top)
        {
            Check.VerifyInRange("Precondition", parameter, parameterName, bottom, top);
        }
        /// <summary>
        /// Same as InRange(parameter, parameterName, bottom, top), but allows to specify a custom message for exception.
        /// </summary>
        public static void InRange(int parameter, string parameterName, int bottom, int top, string message)
        {
            Check.VerifyInRange("Precondition", parameter, parameterName, bottom, top, message);
        }
        /// <summary>
        /// Same as InRange(parameter, parameterName, bottom, top, message), but allows to specify the exception type.
        /// </summary>
        public static void InRange(int parameter, string parameterName, int bottom, int top, string message, Type exceptionType)
        {
            Check.VerifyInRange("Precondition", parameter, parameterName, bottom, top, message, exceptionType);
        }

        /// <summary>
        /// Use to force an assertion failure.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Fail()
        {
            // The constant false makes this throw whenever it is compiled in, but only DEBUG
            // builds keep the call. The exception type raised is PreconditionException.
            Check.VerifyIsTrue("Assertion", false, "Intentionnal Failure", typeof(PreconditionException));
        }
        /// <summary>
        /// Use to force an assertion failure and specify a custom message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Fail(string message)
        {
            Check.VerifyIsTrue("Assertion", false, message, typeof(PreconditionException));
        }
    }
}
