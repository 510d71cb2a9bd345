/*
 * Shows one DeploymentCommand as a selectable row and switches between highlight and normal system
 * colors as it is selected and deselected. The command is fixed at construction, after designer
 * setup, and is exposed read-only. Selection coloring only starts once a caller invokes
 * makeSelectable, because neither constructor does.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using org.fentetix.client.gui;
using org.fentetix.cmcf.aum.dm;


namespace org.fentetix.cmcf.aum.medit.controls
{
public class CommandEntry : SelectableControl
{
	protected DeploymentCommand   myCommand = null;

	/// <summary>
	/// Deselection restores these fixed system colors, not whatever colors the control had before
	/// it was selected.
	/// </summary>
	private Color myDefaultBackColor = SystemColors.Control;
	private Color myDefaultForeColor = SystemColors.ControlText;

	private System.ComponentModel.IContainer components = null;


	public CommandEntry()
	{
		InitializeComponent();
	}


	/// <summary>
	/// The chained this() runs InitializeComponent before the command is stored.
	/// </summary>
	public CommandEntry(DeploymentCommand initialCommand):this()
	{
		myCommand = initialCommand;
	}


	/// <summary>
	/// Each call adds another subscription of both handlers, so a subclass should call it once,
	/// typically from its constructor.
	/// </summary>
	protected void makeSelectable()
	{
            ControlSelected += new ControlSelectedEventHandler(CommandEntry_ControlSelected); 
            ControlDeselected += new ControlDeselectedEventHandler(DownloadFileEntry_ControlDeselected); 
            makeClickEventPropigateUp(this);
	}


	protected override void Dispose( bool disposing )
	{
            if( disposing && (components != null) )
	    {
                components.Dispose();
            }
            base.Dispose( disposing );
	}

    #region Properties

        // The command being displayed by this control.
	public DeploymentCommand Command
	{
		get{return myCommand;}
	}

    #endregion


    #region Private Code

        #region Form Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "CommandEntry";
            this.Size = new System.Drawing.Size(304, 56);
        }

        #endregion

	private void CommandEntry_ControlSelected(SelectableControl selectedControl)
	{
		this.BackColor = SystemColors.Highlight;
		this.ForeColor = SystemColors.HighlightText;
	}


	private void DownloadFileEntry_ControlDeselected(SelectableControl deselectedControl)
	{
		this.BackColor = myDefaultBackColor;
		this.ForeColor = myDefaultForeColor;
	}

    #endregion
}
}
