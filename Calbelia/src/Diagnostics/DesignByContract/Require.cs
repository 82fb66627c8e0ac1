using System;

namespace Calbelia.Diagnostics.DesignByContract
{
    /// <summary>
    /// Use Require before starting a method's execution to
    /// ensure that the method's parameters are valid. 
    /// This is also known as a precondition and must be true
	///  event if asserts are off!!!
    /// </summary>
    public sealed class Require
    {
        /// <summary>
        /// Verifies that value is true.
        /// </summary>
        public static void IsTrue(bool property)
        {
            // Require has no Conditional attribute, so every check in this class runs in both
            // debug and release builds. The "Precondition" label passed to Check is what separates
            // these failures from the "Assertion" ones raised by Assert.
            Check.VerifyIsTrue("Precondition", property);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        public static void IsTrue(bool property, string message)
        {
            // The message is handed to Check unchanged, and is only used when the property is
            // false.
            Check.VerifyIsTrue("Precondition", property, message);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        public static void IsTrue(bool property, string message, Exception inner)
        {
            Check.VerifyIsTrue("Precondition", property, message, inner);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        public static void IsTrue(bool property, string message, Type exceptionType)
        {
            // exceptionType must derive from DesignByContractException. Check is responsible for
            // creating the instance, so a wrong type only shows up when a check actually fails.
            Check.VerifyIsTrue("Precondition", property, message, exceptionType);
        }
        /// <summary>
        /// Verifies that value is true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        public static void IsTrue(bool property, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyIsTrue("Precondition", property, message, exceptionType, inner);
        }
		
        /// <summary>
        /// Verifies that value is false.
        /// </summary>
        public static void IsFalse(bool property)
        {
            // This is the mirror of IsTrue and passes when property is false. For example,
            // IsFalse(list.Count == 0) fails for an empty list.
            Check.VerifyIsFalse("Precondition", property);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        public static void IsFalse(bool property, string message)
        {
            Check.VerifyIsFalse("Precondition", property, message);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        public static void IsFalse(bool property, string message, Exception inner)
        {
            Check.VerifyIsFalse("Precondition", property, message, inner);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        public static void IsFalse(bool property, string message, Type exceptionType)
        {
            Check.VerifyIsFalse("Precondition", property, message, exceptionType);
        }
        /// <summary>
        /// Verifies that value is false, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        public static void IsFalse(bool property, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyIsFalse("Precondition", property, message, exceptionType, inner);
        }

        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a DesignByContractException.
        /// </summary>
        public static void Implies(bool hypothesis, bool consequence)
        {
            // This is material implication, so it fails only when hypothesis is true and
            // consequence is false. With hypothesis false the check always passes. For example,
            // Implies(x != null, x.Length > 0) passes for x == null; note that both arguments are
            // still evaluated before the call.
            Check.VerifyImplies("Precondition", hypothesis, consequence);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        public static void Implies(bool hypothesis, bool consequence, string message)
        {
            Check.VerifyImplies("Precondition", hypothesis, consequence, message);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        public static void Implies(bool hypothesis, bool consequence, string message, Exception inner)
        {
            Check.VerifyImplies("Precondition", hypothesis, consequence, message, inner);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        public static void Implies(bool hypothesis, bool consequence, string message, Type exceptionType)
        {
            Check.VerifyImplies("Precondition", hypothesis, consequence, message, exceptionType);
        }
        /// <summary>
        /// Verifies that if hypothesis is true, then consequence is also true, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        public static void Implies(bool hypothesis, bool consequence, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyImplies("Precondition", hypothesis, consequence, message, exceptionType, inner);
        }

        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; 
        /// otherwise generate a DesignByContractException.
        /// </summary>
        public static void RegExMatch(string input, string pattern)
        {
            // The input and pattern are passed straight through. How a null input or an invalid
            // pattern is handled is up to Check.VerifyRegExMatch.
            Check.VerifyRegExMatch("Precondition", input, pattern);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a DesignByContractException with the given supplied message if it fails.
        /// </summary>
        public static void RegExMatch(string input, string pattern, string message)
        {
            Check.VerifyRegExMatch("Precondition", input, pattern, message);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a DesignByContractException with the given supplied message and inner exception if it fails.
        /// </summary>
        public static void RegExMatch(string input, string pattern, string message, Exception inner)
        {
            Check.VerifyRegExMatch("Precondition", input, pattern, message, inner);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a exception of given type (must inherit from DesignByContractException) with the given supplied message if it fails.
        /// </summary>
        public static void RegExMatch(string input, string pattern, string message, Type exceptionType)
        {
            Check.VerifyRegExMatch("Precondition", input, pattern, message, exceptionType);
        }
        /// <summary>
        /// Determines whether the specified input string matches the pattern in the specified regular expression; otherwise
        /// generate a exception of given type (must inherit from DesignByContractException) with the given supplied message and inner exception if it fails.
        /// </summary>
        public static void RegExMatch(string input, string pattern, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyRegExMatch("Precondition", input, pattern, message, exceptionType, inner);
        }
        
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a DesignByContractException
        /// </summary>
        public static void AreEqual(object expected, object actual)
        {
            // The argument order matters only for how the failure message reads. The test itself
            // is the equality described in the summary.
            Check.VerifyAreEqual("Precondition", expected, actual);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        public static void AreEqual(object expected, object actual, string message)
        {
            Check.VerifyAreEqual("Precondition", expected, actual, message);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        public static void AreEqual(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreEqual("Precondition", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        public static void AreEqual(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreEqual("Precondition", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) == true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        public static void AreEqual(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreEqual("Precondition", expected, actual, message, exceptionType, inner);
        }
		
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a DesignByContractException
        /// </summary>
        public static void AreNotEqual(object expected, object actual)
        {
            Check.VerifyAreNotEqual("Precondition", expected, actual);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        public static void AreNotEqual(object expected, object actual, string message)
        {
            Check.VerifyAreNotEqual("Precondition", expected, actual, message);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a DesignByContractException with supplied message and inner exception.
        /// </summary>
        public static void AreNotEqual(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreNotEqual("Precondition", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        public static void AreNotEqual(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreNotEqual("Precondition", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that expected.Equals( actual ) != true , otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        public static void AreNotEqual(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreNotEqual("Precondition", expected, actual, message, exceptionType, inner);
        }
 		
		
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a DesignByContractException
        /// </summary>
        public static void AreSame(object expected, object actual)
        {
            // This compares references, not Equals. Two distinct but equal strings pass AreEqual
            // yet fail AreSame.
            Check.VerifyAreSame("Precondition", expected, actual);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        public static void AreSame(object expected, object actual, string message)
        {
            Check.VerifyAreSame("Precondition", expected, actual, message);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a DesignByContractException
        /// with supplied message and inner exception.
        /// </summary>
        public static void AreSame(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreSame("Precondition", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        public static void AreSame(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreSame("Precondition", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that object argument expected and actual refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        public static void AreSame(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreSame("Precondition", expected, actual, message, exceptionType, inner);
        }
		
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a DesignByContractException
        /// </summary>
        public static void AreNotSame(object expected, object actual)
        {
            Check.VerifyAreNotSame("Precondition", expected, actual);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a DesignByContractException with supplied message.
        /// </summary>
        public static void AreNotSame(object expected, object actual, string message)
        {
            Check.VerifyAreNotSame("Precondition", expected, actual, message);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a DesignByContractException
        /// with supplied message and inner exception.
        /// </summary>
        public static void AreNotSame(object expected, object actual, string message, Exception inner)
        {
            Check.VerifyAreNotSame("Precondition", expected, actual, message, inner);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message.
        /// </summary>
        public static void AreNotSame(object expected, object actual, string message, Type exceptionType)
        {
            Check.VerifyAreNotSame("Precondition", expected, actual, message, exceptionType);
        }
        /// <summary>
        /// Verifies that object argument expected and actual don't refer to the same object instance, otherwise generate a exceptionType exception (must inherit from DesignByContractException) with supplied message and inner exception.
        /// </summary>
        public static void AreNotSame(object expected, object actual, string message, Type exceptionType, Exception inner)
        {
            Check.VerifyAreNotSame("Precondition", expected, actual, message, exceptionType, inner);
        }


        /// <summary>
        /// Verifies that provided object is not null, otherwise throws a DesignByContractException exception.
        /// </summary>
        public static void IsNotNull(object parameter)
        {
            // The overload without parameterName gives a message that cannot say which argument
            // was null. Prefer the named overload at public entry points.
            Check.VerifyIsNotNull("Precondition", parameter);
        }
        /// <summary>
        /// Same as IsNotNull(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsNotNull(object parameter, string parameterName)
        {
            Check.VerifyIsNotNull("Precondition", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsNotNull(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsNotNull(object parameter, string parameterName, string message)
        {
            Check.VerifyIsNotNull("Precondition", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsNotNull(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        public static void IsNotNull(object parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsNotNull("Precondition", parameter, parameterName, message, exceptionType);
        }
		
        /// <summary>
        /// Verifies that provided object is null, otherwise throws a DesignByContractException exception.
        /// </summary>
        public static void IsNull(object parameter)
        {
            Check.VerifyIsNull("Precondition", parameter);
        }
        /// <summary>
        /// Same as IsNull(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsNull(object parameter, string parameterName)
        {
            Check.VerifyIsNull("Precondition", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsNull(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsNull(object parameter, string parameterName, string message)
        {
            Check.VerifyIsNull("Precondition", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsNull(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        public static void IsNull(object parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsNull("Precondition", parameter, parameterName, message, exceptionType);
        }

        /// <summary>
        /// Verifies that provided string is not empty, otherwise throws a DesignByContractException exception.
        /// </summary>
        public static void IsNotEmpty(string parameter)
        {
            // Whether a null string counts as empty here is decided by Check.VerifyIsEmpty, not by
            // this wrapper.
            Check.VerifyIsNotEmpty("Precondition", parameter);
        }
        /// <summary>
        /// Same as IsNotEmpty(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsNotEmpty(string parameter, string parameterName)
        {
            Check.VerifyIsNotEmpty("Precondition", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsNotEmpty(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsNotEmpty(string parameter, string parameterName, string message)
        {
            Check.VerifyIsNotEmpty("Precondition", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsNotEmpty(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        public static void IsNotEmpty(string parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsNotEmpty("Precondition", parameter, parameterName, message, exceptionType);
        }
		
        /// <summary>
        /// Verifies that provided string is empty, otherwise throws a DesignByContractException exception.
        /// </summary>
        public static void IsEmpty(string parameter)
        {
            Check.VerifyIsEmpty("Precondition", parameter);
        }
        /// <summary>
        /// Same as IsEmpty(parameter) but the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsEmpty(string parameter, string parameterName)
        {
            Check.VerifyIsEmpty("Precondition", parameter, parameterName);
        }
        /// <summary>
        /// Same as IsEmpty(parameter, parameterName) but uses a custom exception message and the parameter name is displayed in the exception message.
        /// </summary>
        public static void IsEmpty(string parameter, string parameterName, string message)
        {
            Check.VerifyIsEmpty("Precondition", parameter, parameterName, message);
        }
        /// <summary>
        /// Same as IsEmpty(parameter, parameterName, message) but the type of the exception can be chosen (it must 
        /// inherit from DesignByContractException).
        /// </summary>
        public static void IsEmpty(string parameter, string parameterName, string message, Type exceptionType)
        {
            Check.VerifyIsEmpty("Precondition", parameter, parameterName, message, exceptionType);
        }

        /// <summary>
        /// Checks that parameter is within (bottom..top)
        /// </summary>
        public static void InRange(int parameter, int bottom, int top)
        {
            // The bounds are forwarded as given, and whether they are inclusive is decided by
            // Check.VerifyInRange. For example, a caller that passes bottom 0 and top 9 relies on
            // that rule to decide whether 9 is accepted.
            Check.VerifyInRange("Precondition", parameter, bottom, top);
        }
        /// <summary>
        /// Same as InRange(parameter, bottom, top) but the parameter name is added to the exception message
        /// </summary>
        public static void InRange(int parameter, string parameterName, int bottom, int top)
        {
            Check.VerifyInRange("Precondition", parameter, parameterName, bottom, top);
        }
        /// <summary>
        /// Same as InRange(parameter, parameterName, bottom, top), but also adds a custom message to exception.
        /// </summary>
        public static void InRange(int parameter, string parameterName, int bottom, int top, string message)
        {
            Check.VerifyInRange("Precondition", parameter, parameterName, bottom, top, message);
        }
        /// <summary>
        /// Same as InRange(parameter, parameterName, bottom, top, message), but allow to specific the exception type.
        /// </summary>
        public static void InRange(int parameter, string parameterName, int bottom, int top, string message, Type exceptionType)
        {
            Check.VerifyInRange("Precondition", parameter, parameterName, bottom, top, message, exceptionType);
        }


        /// <summary>
        /// Use to force a precondition failure
        /// </summary>
        public static void Fail()
        {
            // Passing a constant false makes this throw on every call. The explicit
            // PreconditionException type fixes the exception class no matter what Check would pick
            // by default.
            Check.VerifyIsTrue("Precondition", false, "Intentionnal Failure", typeof(PreconditionException));
        }
        /// <summary>
        /// Use to force a precondition failure and specify a specific message
        /// </summary>
        public static void Fail(string message)
        {
            // The caller's message replaces the fixed "Intentionnal Failure" text, while the
            // exception type stays PreconditionException.
            Check.VerifyIsTrue("Precondition", false, message, typeof(PreconditionException));
        }
    }
}
