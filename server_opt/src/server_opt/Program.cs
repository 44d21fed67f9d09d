/*
 * Starts server_opt by running the service_options form's message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace server_opt
{
	internal static class Program
	{
		[MTAThread]
		static void Main()
		{
			Application.Run(new service_options());
		}
	}
}
