namespace Calbelia.Profile
{
	/// <summary>
	/// Represents an <see cref="ProfileId"/> implementation that use XML files to store profiles.
	/// </summary>
	public class XmlProfileId : FileProfileId
	{
		private const string DotXml = ".xml";

		public XmlProfileId(Principal principal, ProductId productId) : base(principal, productId)
		{
		}

		public XmlProfileId(Principal principal, ProductId productId, string fileName) : base(principal, productId, fileName)
		{
		}

		public override string DefaultExtension
		{
			get
			{
				return XmlProfileId.DotXml;
			}
		}

		public override ProfileId CreateSibling(Principal principal)
		{
			return new XmlProfileId(principal, ProductId, RelPath);
		}
	}
}
