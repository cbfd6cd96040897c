using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Dranefen.GlobalConfiguration;
using Dranefen.PluginServices;
using Dranefen.GUI;

public sealed class HostForm : Form
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// components stays null until InitializeComponent runs, and it is released only when
		// disposing is true.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		// Runs whatever the flag is, so the base Form's own cleanup always happens.
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Text = StringDecryptor.DecryptString(-949675011);
	}

	#endregion
}
