/*
 * Finds frames in a StackTrace by the type that declares their method, and writes frames as text.
 * The caller lookups skip the frames of a given type to reach the code that called into it. The
 * format methods append "Namespace.Type[id].Method(ParamTypes)" into a StringBuilder, and the
 * ToString and Get helpers wrap them.
 */
using System;
using System.Text;
using System.Reflection;
using System.Diagnostics;

namespace Calbelia.Diagnostics
{
	internal sealed class StackServices
	{
		public static int GetStackIndex(StackTrace stack, Type type, bool orNestedType)
		{
			// Returns the first matching frame counted from the top, or -1 when no frame matches.
			for(int i = 0; i < stack.FrameCount; i++)
			{
				StackFrame frame = stack.GetFrame(i);
				Type declaringType = frame.GetMethod().DeclaringType;
				if(declaringType == type)
					return i;
				else if(orNestedType)
				{
					// A nested type's full name looks like Ns.Outer+Inner; the part before '+'
					// names the enclosing type, which Type.GetType resolves or returns as null
					// when it cannot find it.
					int nestedCharPosition = declaringType.FullName.IndexOf('+');
					if(nestedCharPosition > 0)
					{
						Type nestingType = System.Type.GetType(declaringType.FullName.Substring(0, nestedCharPosition));
						if(nestingType == type)
							return i;
					}
				}
			}
			return -1;
		}

		public static int GetCallerStackIndex(StackTrace stack, Type calledType)
		{
			// Example: for frames Log.A, Log.B, App.Main with calledType Log, the first loop stops
			// at i = 1 and the second moves past Log.B to i = 2, so App.Main's index 2 is
			// returned; if no frame follows the run, the result equals FrameCount.
			int i = 0;
			Type declaringType = null;

			// Skip frames up to and including the first one of calledType
			while(i < stack.FrameCount)
			{
				declaringType = stack.GetFrame(i).GetMethod().DeclaringType;
				i++;
				if(declaringType == calledType)
					break;
			}

			// Skip frames of calledType
			while(i < stack.FrameCount)
			{
				declaringType = stack.GetFrame(i).GetMethod().DeclaringType;
				if(declaringType != calledType)
					break;
				i++;
			}
			return i;
		}

		public static StackFrame GetCallerFrame(StackTrace stack, Type calledType)
		{
			int i = GetCallerStackIndex(stack, calledType);
			return stack.GetFrame(i);
		}

		public static MethodBase GetCallerMethod(StackTrace stack, Type calledType)
		{
			return GetCallerFrame(stack, calledType).GetMethod();
		}

		public static Type GetCallerType(StackTrace stack, Type calledType)
		{
			return GetCallerMethod(stack, calledType).DeclaringType;
		}

		public static string ToString(StackTrace stack, int startFrameIndex)
		{
			return ToString(null, stack, startFrameIndex);
		}

		public static string ToString(object classInstanceId, StackTrace stack, int startFrameIndex)
		{
			StringBuilder sb = new StringBuilder(256);
			FormatStack(sb, classInstanceId, stack, startFrameIndex);
			return sb.ToString();
		}

		public static string GetMethodFullName(MethodBase method, object classInstanceId)
		{
			StringBuilder sb = new StringBuilder(256);
			FormatMethod(sb, method, classInstanceId);
			return sb.ToString();
		}

		public static string GetParameters(MethodBase method)
		{
			StringBuilder sb = new StringBuilder(256);
			FormatParameters(sb, method);
			return sb.ToString();
		}

		public static void FormatStack(StringBuilder sb, object classInstanceId, StackTrace stack, int startFrameIndex)
		{
			for(int i = startFrameIndex; i < stack.FrameCount; i++)
			{
				MethodBase method = stack.GetFrame(i).GetMethod();
				// Each frame starts a new line prefixed by "   at ", so the result begins with a
				// line break.
				sb.Append(Environment.NewLine + "   at ");
				FormatMethod(sb, method, classInstanceId);
				FormatParameters(sb, method);

				// If class instance is to be formatted, do it only on the top stack frame
				// since the formatting on the other frames would derive from the one on the top.
				classInstanceId = null;
			}
		}

		public static void FormatMethod(StringBuilder sb, MethodBase method, object classInstanceId)
		{
			Type declaringType = method.DeclaringType;
			if(declaringType != null)
			{
				string namespaceName = declaringType.Namespace;
				if(namespaceName != null)
				{
					sb.Append(namespaceName);
					sb.Append(".");
				}
				sb.Append(declaringType.Name);
				if(classInstanceId != null)
				{
					sb.Append('[');
					sb.Append(classInstanceId.ToString());
					sb.Append(']');
				}
				// Constructor names are .ctor and .cctor, so Ns.Widget followed by .ctor reads
				// Ns.Widget.ctor and not Ns.Widget..ctor.
				if(!method.Name.StartsWith("."))	// Don't add '.' for constructors
					sb.Append(".");
			}
			sb.Append(method.Name);
		}

		public static void FormatParameters(StringBuilder sb, MethodBase method)
		{
			sb.Append('(');
			ParameterInfo[] parameterInfos = method.GetParameters();
			for(int i = 0; i < parameterInfos.Length; i++)
			{
				if(i > 0)
					sb.Append(", ");
				Type type = parameterInfos[i].ParameterType;
				// Only the short type name is written, without its namespace or the parameter
				// name; for example, (string s, int n) becomes (String, Int32).
				sb.Append(type.Name);
			}
			sb.Append(')');
		}
	}
}
