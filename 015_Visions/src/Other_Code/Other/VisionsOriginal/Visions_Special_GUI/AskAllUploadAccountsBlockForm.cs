/// <summary>
/// Shows a small wait dialog that the user cannot close or resize, and once it appears runs the
/// stored delegate with its stored arguments wrapped in a QueuedThreadState. The delegate runs
/// synchronously inside OnShown, then the form closes itself.
/// </summary>
internal sealed class WaitForm : Dranefen.GUI.SkinnedForm
{
	#region Constructors

	public
	WaitForm(Dranefen.General.Threading.QueuedThreadStart blockedthread, params object[] threadargs)
	{
		InitializeComponent( );
		m_BlockedMethodOnThread = blockedthread;
		m_BlockedMethodArgs = threadargs;
	}

	#endregion

	#region Methods

	protected override void
	OnShown(System.EventArgs e)
	{
		base.OnShown(e);

		// Pumps pending messages so the form and its label paint before the blocking call starts.
		System.Windows.Forms.Application.DoEvents( );

		try
		{
			this.m_BlockedMethodOnThread.Invoke(new Dranefen.General.Threading.QueuedThreadState(this.m_BlockedMethodArgs));
		}
		finally
		{
			// The form closes even when the delegate throws; the exception still propagates.
			this.Close( );
		}
	}

	protected override void
	Dispose(bool disposing)
	{
		if(disposing)
		{
			if(this.m_Components1 != null)
			{
				this.m_Components1.Dispose( );
			}
		}

		base.Dispose(disposing);
	}

	private void
	InitializeComponent( )
	{
		this.m_WaitingLabel = new System.Windows.Forms.Label( );
		
		this.ContainerPanel.SuspendLayout( );
		this.SuspendLayout( );
		
		//
		// ContainerPanel
		//
		this.ContainerPanel.Controls.Add(this.m_WaitingLabel);
		this.ContainerPanel.Size = new System.Drawing.Size(240, 33);
		//
		// m_WaitingLabel
		//
		this.m_WaitingLabel.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		this.m_WaitingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_WaitingLabel.Location = new System.Drawing.Point(0, 0);
		this.m_WaitingLabel.Name = "m_WaitingLabel";
		this.m_WaitingLabel.Size = new System.Drawing.Size(240, 33);
		this.m_WaitingLabel.TabIndex = 1;
		this.m_WaitingLabel.Text = "Please wait a few seconds...";
		this.m_WaitingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		
		//
		// ResizableForm
		//
		this.CanClose = false;
		this.CanSize = false;
		this.ClientSize = new System.Drawing.Size(250, 65);
		this.MaximumSize = new System.Drawing.Size(1290, 1001);
		this.Name = "ResizableForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "VisionSnapper";
		

		this.ContainerPanel.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	#endregion

	#region Member Variables

	private Dranefen.General.Threading.QueuedThreadStart	m_BlockedMethodOnThread;
	private object[]									m_BlockedMethodArgs;
	private System.ComponentModel.IContainer			m_Components1 = null;
	private System.Windows.Forms.Label					m_WaitingLabel;

	#endregion
}
