using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Calbelia.Runtime
{
	/// <summary>
	/// Null objects: an implementation of an interface whose methods do nothing and return the
	/// default value of their type (null, 0, false), for callers that need an instance but no
	/// behaviour.
	/// </summary>
	public sealed class NullObject : RealProxy
	{
		public static object ForType(Type interfaceType)
		{
			return new NullObject(interfaceType).GetTransparentProxy();
		}

		private NullObject(Type interfaceType) : base(interfaceType)
		{
		}

		public override IMessage Invoke(IMessage message)
		{
			IMethodCallMessage call = (IMethodCallMessage)message;
			MethodInfo method = call.MethodBase as MethodInfo;

			object returnValue = method == null ? null : DefaultValue(method.ReturnType);

			ParameterInfo[] parameters = call.MethodBase.GetParameters();
			object[] outArgs = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				outArgs[i] = type.IsByRef ? DefaultValue(type.GetElementType()) : call.Args[i];
			}

			return new ReturnMessage(returnValue, outArgs, outArgs.Length, call.LogicalCallContext, call);
		}

		private static object DefaultValue(Type type)
		{
			if (type == typeof(void) || !type.IsValueType)
			{
				return null;
			}
			return Activator.CreateInstance(type);
		}
	}
}
