/*
 * Hands the compiled loader the iOS Facebook component obtained from FBComponentFactory.
 */
using static FB;

namespace Facebook
{
	public class IOSFacebookLoader : FB.CompiledFacebookLoader
	{
	
		protected override IFacebook fb
		{

			get { return FBComponentFactory.GetComponent<IOSFacebook>(); }
			
		}
	}
}
