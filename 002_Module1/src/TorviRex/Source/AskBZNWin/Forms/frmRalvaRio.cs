/*
 * These are the event handlers of a settings form built around the tree view tvProp, whose nodes
 * carry TabPage objects in their Tag. Changing the selection in the tree saves the values of the
 * tab being left through DoSaveTabToReg, then loads the new tab through DoReadTabFromReg. Choosing
 * a tab in the tab control moves the tree selection to the matching node, so both paths run the
 * same save-and-load cycle. Handlers that call Module1 disable their button for the length of the
 * call and re-enable it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELVONOR
{
  public unsafe partial class frmRalvaRio : Form
  {
    #region Event Handler
   
    private void btnShop_Click(object sender, System.EventArgs e)
    {
      bool bOk = true;

      bOk = Module1.DoExecuteLSInternetLink(m_pLSOwner, Module1.XLS_TXT_REGISTRATIONSPAGE(m_pLSOwner, 0), false);
    }

    
    private void btntabLogonAccounts_Click(object sender, System.EventArgs e)
    {
      TreeNode pNode = null;
      // Setting SelectedNode raises BeforeSelect and AfterSelect, so the open tab is saved and
      // tabLogon1 is loaded; if no node holds that tab, the selection stays as it is.
      pNode = DoFindNode(this.tvProp, this.tabLogon1, null);
      if (pNode != null)
      {
        tvProp.SelectedNode = pNode;
      }
    }

    
    private void tvLogonAccounts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Enter is only marked handled, with no further action; Escape closes the form.
      if (e.KeyCode == Keys.Enter)
      {
        e.Handled = true;
      }
      else if (e.KeyCode == Keys.Escape)
      {
        Close();
        e.Handled = true;
      }
    }

    #endregion

    private void toolStripComboBoxLogonEnc_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // A change in the combo box saves the current tab at once rather than waiting for the tree
      // selection to change.
      if (tvProp != null && tvProp.SelectedNode != null)
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
    }

    private void tvProp_EnabledChanged(object sender, System.EventArgs e)
    {
      // The background follows the enabled state: Window colour when enabled, ButtonFace when
      // disabled.
      if (tvProp.Enabled)
      {
        tvProp.BackColor = System.Drawing.SystemColors.Window;
      }
      else
      {
        tvProp.BackColor = System.Drawing.SystemColors.ButtonFace;
      }
    }

    private void tvProp_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      /* read data from registry */
      if (e != null && e.Node != null && e.Node.Tag != null)
      {
        // AfterSelect loads the newly selected tab; nodes with no Tag are skipped.
        DoReadTabFromReg((System.Windows.Forms.TabPage)e.Node.Tag);
      }
    }

    private void tvProp_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
      // In BeforeSelect, SelectedNode is still the old node, so the tab being left is saved before
      // AfterSelect reads the new one; without this step, edits on the old tab would not be saved
      // before the switch.
      if (tvProp != null && tvProp.SelectedNode != null && tvProp.SelectedNode.Tag != null)
      {
        /* save old selection, which tab does the old node BEFORE changing */
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
      }
    }
    
    private void tabSettings_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
    {
      System.Windows.Forms.TreeNode pNode = null;

      // While m_bOnReadTab is set, tab changes leave the tree alone, so a tab switch made during a
      // read does not start another save-and-load cycle through the tree events.
      if (e != null && e.TabPage != null && !m_bOnReadTab)
      {
        pNode = DoFindNode(this.tvProp, e.TabPage, null);
        if (pNode != null)
        {
          tvProp.SelectedNode = pNode;
        }
      }
    }

    

    private void tbLogonCert_Click(object sender, System.EventArgs e)
    {
      // The button stays disabled while the certificate selection runs; if the selection succeeds
      // and single mode is off, single mode is set to 1.
      tbLogonCert.Enabled = false;
      if (Module1.LogonCertSelect(m_pGUIProp, true, false))
      {
        if (!Module1.LogonGetSingleMode(m_pLSOwner))
        {
          Module1.LogonSetSingleMode(m_pLSOwner, 1);
        }
      }
      tbLogonCert.Enabled = true;
    }

    private void toolStripComboBoxLogonReader_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (tvProp != null && tvProp.SelectedNode != null)
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
    }

    
    private void reAdminUpdate_Click(object sender, System.EventArgs e)
    {
      this.tbAdminUpdate.Enabled = false;
      // Both update buttons are disabled and re-enabled together.
      this.reAdminUpdate.Enabled = this.tbAdminUpdate.Enabled;
      
      // A null sender marks a call made from code rather than a click; it passes false instead of
      // true as the second argument.
      if (sender != null)
      {
        Module1.ClientAdminUpdates(m_pGUIProp, true, false);
      }
      else
      {
        Module1.ClientAdminUpdates(m_pGUIProp, false, false);
      }
      
      this.tbAdminUpdate.Enabled = true;
      this.reAdminUpdate.Enabled = this.tbAdminUpdate.Enabled;
    }

    private void tbResetMessages_Click(object sender, System.EventArgs e)
    {
      //disable this
      tbResetMessages.Enabled = false;
      // Both reset buttons share the same enabled state. After a successful reset, the code waits
      // 500 before re-enabling them.
      this.tbResetMessagesLogon.Enabled = this.tbResetMessages.Enabled;
      if (Module1.LogonResetAllMessages(m_pGUIProp, true))
      {
        //simply process messages and return
        Module1.EasyCustomSleep(500);
      }
      
      //reenable
      tbResetMessages.Enabled = true;
      this.tbResetMessagesLogon.Enabled = this.tbResetMessages.Enabled;
    }

    
    private void tbLogonInitCard_Click(object sender, System.EventArgs e)
    {
      tbLogonInitCard.Enabled = false;
      // The update handler runs first with the same arguments. If the card initialisation
      // succeeds, tabLogon1 is read again and the code waits 250.
      this.tbbtnUpdate_Click(sender, e);
      if (Module1.LogonInitCard(m_pGUIProp))
      {
        DoReadTabLogon(tabLogon1, false);
        Module1.EasyCustomSleep(250);
      }

      tbLogonInitCard.Enabled = true;
    }

    private void chkLogonSyncActive_CheckedChanged(object sender, System.EventArgs e)
    {
      // The domain field is editable only while sync is checked, and it is enabled only when
      // m_bIsUserWithAdminrightsActive is also true.
      if (chkLogonSyncActive.Checked)
      {
        this.edtUserServiceDom.Enabled = this.m_bIsUserWithAdminrightsActive;
        this.edtUserServiceDom.ReadOnly = false;
      }
      else
      {
        this.edtUserServiceDom.Enabled = false;
        this.edtUserServiceDom.ReadOnly = true;
      }
    }

    private void edtUserServiceDom_Leave(object sender, System.EventArgs e)
    {
      // DoLSUpdate runs only while the form is visible, so a loss of focus while the form is
      // hidden changes nothing.
      if (this.Visible)
      {
        DoLSUpdate();
      }
    }

    
    private void toolStripButtonExpand_Click(object sender, System.EventArgs e)
    {
      // The handler acts only when both the form and the tree are visible and enabled. BeginUpdate
      // and EndUpdate make the tree redraw once, after the expansion and the selection of the
      // first root node.
      if (this.Visible && this.Enabled && tvLogonAccounts.Visible && tvLogonAccounts.Enabled)
      {
        tvLogonAccounts.BeginUpdate();

        tvLogonAccounts.ExpandAll();
        if (tvLogonAccounts.Nodes != null && tvLogonAccounts.Nodes.Count != 0)
        {
          tvLogonAccounts.SelectedNode = tvLogonAccounts.Nodes[0];
        }

        tvLogonAccounts.EndUpdate();
      }
    }

    private void toolStripButtonCollapse_Click(object sender, System.EventArgs e)
    {
      // This mirrors the expand handler. After collapsing, the first root node is selected, so the
      // selection sits on a node that is still shown.
      if (this.Visible && this.Enabled && tvLogonAccounts.Visible && tvLogonAccounts.Enabled)
      {
        tvLogonAccounts.BeginUpdate();

        tvLogonAccounts.CollapseAll();
        if (tvLogonAccounts.Nodes != null && tvLogonAccounts.Nodes.Count != 0)
        {
          tvLogonAccounts.SelectedNode = tvLogonAccounts.Nodes[0];
        }

        tvLogonAccounts.EndUpdate();
      }
    }

    private void toolStripSearchBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e != null && e.KeyCode == Keys.Enter)
      {
        // Enter starts the account search with null event arguments; SuppressKeyPress stops the
        // KeyPress event for this key.
        toolStripButtonSearchAccount_Click(sender, null);
        e.Handled = true;
        e.SuppressKeyPress = true;
      }
    }

    private void toolStripSearchBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // A carriage return that still reaches KeyPress is also swallowed.
      if (e != null && e.KeyChar == '\r')
      {
        e.Handled = true;
      }
    }
    private void btnLogonStatus_Click(object sender, System.EventArgs e)
    {
      string sTxt;

      // The wait text returned for m_pLSOwner is shown on the button while the status is read into
      // tvLogonStatus. The button is then hidden.
      sTxt = new string(Module1.XLS_INFO_WAIT_PROGRESS(m_pLSOwner));
      btnLogonStatus.Text = sTxt;
      Module1.LogonReadStatusToForm(m_pGUIProp, tvLogonStatus);
      btnLogonStatus.Visible = false;
    }

    
    private void btnDataSrc_Click(object sender, System.EventArgs e)
    {
    }

    private void cmbODBCDriver_SelectionChangeCommitted(object sender, System.EventArgs e)
    {
      if (this.Visible && tvProp != null && tvProp.SelectedNode != null)
      {
        // After a committed driver choice, the tab is saved and read back at once, so the form
        // shows the stored values; the apply button is then enabled.
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
        DoReadTabFromReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);

        btnUebernehmenODBC.Enabled = true;
      }
    }

    private void btnUebernehmenODBC_Click(object sender, System.EventArgs e)
    {
      // The apply button disables itself. While the form is visible, the current tab goes through
      // the same save-then-read round trip.
      btnUebernehmenODBC.Enabled = false;
      if (this.Visible)
      {
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
        DoReadTabFromReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
      }
    }

    private void txtODBCDataSrc_TextChanged(object sender, System.EventArgs e)
    {
      // While the form is hidden, text changes do not enable the apply button; only edits made
      // while it is visible do.
      if (this.Visible)
      {
        btnUebernehmenODBC.Enabled = true;
      }
    }

    private void txtODBCDriverStr_TextChanged(object sender, System.EventArgs e)
    {
      if (this.Visible)
      {
        btnUebernehmenODBC.Enabled = true;
      }
    }

    private void txtODBCSQLQuery_TextChanged(object sender, System.EventArgs e)
    {
      if (this.Visible)
      {
        btnUebernehmenODBC.Enabled = true;
      }
    }

    private void btnHMRSrcClient_Click(object sender, System.EventArgs e)
    {
      if (this.Visible)
      {
        // The current tab is saved and then read back.
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
        DoReadTabFromReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
      }
    }
    
    private unsafe void tvClientMgmt_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
      System.Windows.Forms.TreeNode ptn = null;
      TABYLogonAccountsItem pABYLogonAccountsItem;
      bool bOk;
      string sClientID = null;

      pABYLogonAccountsItem = null;
      bOk = false;
      ptn = null;
      sClientID = null;

      ptn = tvClientMgmt.SelectedNode;
      if (ptn != null)
      {
        bOk = true;
      }
      else
      {
        bOk = false;
      }

      pABYLogonAccountsItem = null;
      if (ptn != null)
      {
        // The Tag of the node being left must hold a TABYLogonAccountsItem; a Tag of any other
        // type makes this cast throw an InvalidCastException.
        pABYLogonAccountsItem = (TABYLogonAccountsItem)ptn.Tag;
      }

      if (ptn != null && pABYLogonAccountsItem != null && pABYLogonAccountsItem.bValid)
      {
        TAPMLogonAccounts* pAPMLogonAccounts = pABYLogonAccountsItem.pAPMLogonAccounts;
      }
    }

    private void txtHMRTrgClient_Leave(object sender, System.EventArgs e)
    {
      
    }

    private void cmbHMRSrcClient_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // While m_bOnHMRSrcClientUpdate is set, a change in the selection does not trigger the
      // save-and-read round trip.
      if (!m_bOnHMRSrcClientUpdate)
      {
        btnHMRSrcClient_Click(sender, e);
      }
    }
  }
}
