using System;
using System.Windows.Forms;

using TelvaVia.BuilderLib;

namespace BuilderAssistantPda
{
	/// <summary>
	/// Starts the program: opens the house file given, shows About, then the exclude selector,
	/// and saves the file again once the selector closes.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length > 0)
				BuilderDataSet.Instance.LoadFromFile(args[0]);
			new About().ShowDialog();
			Application.Run(new ExcludeSelector());
			if (args.Length > 0)
				BuilderDataSet.Instance.SaveToFile(args[0], true);
		}
	}
}
