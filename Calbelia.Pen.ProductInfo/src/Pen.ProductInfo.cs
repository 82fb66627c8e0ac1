/*
 * Groups fixed version, product and legal text strings as compile-time constants; the class holds
 * no state or behavior.
 */
using System;

namespace Calbelia.Pen
{
	public class ProductInfo
	{
		/// <summary>
		/// Const values are copied into referencing code when it compiles, so changing one takes
		/// effect only after that code is rebuilt.
		/// </summary>
		public const string Version = "4.1.852.1";
		public const string Company = "Calbelia Inc.";
		public const string Product = "io2 pen";
		public const string Copyright = "Copyright© Calbelia Inc. 2002-2006. All rights reserved.";
		public const string Trademark = "Calbelia® and io2™ pen are registered trademarks of Calbelia Inc.";
		public const string Configuration = "Release";
	}
}
