/*
 * Mail client descriptor with a name, DLL path, caption and typed equality.
 */
namespace Calbelia.Mail
{
	public interface IMailClient
	{
		string Name
		{
			get;
		}

		string DllPath
		{
			get;
		}

		string Caption
		{
			get;
		}

			
		bool Equals(IMailClient mailClient);
	}
}
