/*
 * Starts the application by running FormGeneral's message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace LanlaTra
{	

	internal static class Program
	{
		[MTAThread]
		static void Main()
		{
			Application.Run(new FormGeneral());
		}
	}
}
