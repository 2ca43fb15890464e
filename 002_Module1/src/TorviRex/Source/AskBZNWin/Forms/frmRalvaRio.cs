using System;
using System.Drawing;
using System.Windows.Forms;
using CG.Animation;

namespace SELVONOR
{
  public unsafe partial class frmRalvaRio : Form
  {
    public bool LSInitializeComponent()
    {
      bool bOk;
      
      bOk = true;
      try
      {
        InitializeComponent();
      }
      catch 
      {
        bOk = false;
      }
      
      return bOk;
    }

    public bool DoDesktopTest()
    {
      bool bOk;

      bOk = true;
      
      return bOk;
    }

    public bool OnFacebook()
    {
      bool bOk = true;

      bOk = Logon.EasyOpenLink(m_pLSOwner, Logon.XLS_TXT_FACEBOOKLINK(m_pLSOwner), false);//web adress
      Logon.EasyCustomSleep(100);
      
      return bOk;
    }

    public bool OnTwitter()
    {
      bool bOk = true;

      bOk = Logon.EasyOpenLink(m_pLSOwner, Logon.XLS_TXT_TWITTERLINK(m_pLSOwner), false);//web adress
      Logon.EasyCustomSleep(100);
      
      return bOk;
    }

    public bool OnAbout()
    {
      bool bOk = true;
      
      bOk = Logon.EasyOpenLinkEx(m_pLSOwner, 0, Logon.XLS_TXT_BZN_LOGON(m_pLSOwner), false);
      
      return bOk;
    }

    public bool OnHelp()
    {
      bool bOk = true;

      bOk = Logon.EasyOpenLink(m_pLSOwner, Logon.XLS_PROGRAM_INFO_URL(m_pLSOwner, 0), true);

      return bOk;
    }


    public bool OnUpdate()
    {
      bool bOk = true;

      Logon.LogonCritEnter(m_pLogonLight, false);
      bOk = DoLSUpdate();
      
      return bOk;
    }

    public bool OnCloseApp()
    {
      bool bOk;

      bOk = true;
      
      if (tvProp != null && tvProp.SelectedNode != null)
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);

      tmrClose.Start();

      return bOk;
    }

    protected override void WndProc(ref Message m)
    {
      if (!OnMsgApp(m))
      {
        base.WndProc(ref m);
      }
    }
    
    public bool OnDropFiles(TLSStringList* pLSDropFiles)
    {
      bool bOk = true;
      
      bOk = Logon.LogonImportAccountsDropFiles(m_pLogonLight, pLSDropFiles);
      if (bOk)
      {
        DoLSUpdate();
      }

      return bOk;
    }
    
    public System.Windows.Forms.TreeNode DoFindNode(System.Windows.Forms.TreeView ptvProp, System.Windows.Forms.TabPage pFindThisTab, bool* pbExist)
    {
      bool bOk;
      System.Windows.Forms.TreeNode pNode = null;

      bOk = true;
      pNode = null;
      
      if (ptvProp != null && pFindThisTab != null)
      {
        bOk = true;
      }
      else
      {
        bOk = false;
      }

      if (pbExist != null)
      {
        pbExist[0] = false;
      }

      if (bOk)
      {
        pNode = CallFindRecursive(ptvProp, pFindThisTab, pbExist);
      }

      return pNode;
    }
    
    public System.Windows.Forms.TreeNode SetFindRecursive(System.Windows.Forms.TreeNode treeNode, System.Windows.Forms.TabPage pFindThisTab, bool* pbExist)
    {
      System.Windows.Forms.TreeNode pResult;
      System.Windows.Forms.TabPage pChkThisTab = null;
      bool bOk;
      System.Collections.IEnumerator pListEnum = null;
      System.Windows.Forms.TreeNode pNode = null;
      System.Windows.Forms.TreeNode ptn = null;
      
      ptn = null;

      if (treeNode != null && pFindThisTab != null)
      {
        bOk = true;
        pChkThisTab = (TabPage)treeNode.Tag;
        
        if (pChkThisTab != null && pChkThisTab == pFindThisTab)
        {
          bOk = true;
        }
        else
        {
          bOk = false;
        }
        if (bOk)
        {
          if (pbExist != null)
          {
            pbExist[0] = true;
          }

          pResult = treeNode;
          return pResult;
        }

        pListEnum = treeNode.Nodes.GetEnumerator();
        while (pListEnum.MoveNext())
        {
          pNode = (System.Windows.Forms.TreeNode)pListEnum.Current;
          ptn = SetFindRecursive(pNode, pFindThisTab, pbExist);
          if (ptn != null)
          {
            pResult = ptn;
            return pResult;
          }
        }
      }

      pResult = null;
      
      return pResult;
    }
    
    public System.Windows.Forms.TreeNode CallFindRecursive(System.Windows.Forms.TreeView treeView, System.Windows.Forms.TabPage pFindThisTab, bool* pbExist)
    {
      System.Windows.Forms.TreeNode pValidNode;
      System.Collections.IEnumerator myEnumerator = null;
      System.Windows.Forms.TreeNode pNode;
      System.Windows.Forms.TreeNode pValue;
      System.Windows.Forms.TreeNodeCollection nodes = null;
      
      myEnumerator = null;
      pNode = null;
      pValidNode = null;

      nodes = treeView.Nodes;
      myEnumerator = nodes.GetEnumerator();
      while (myEnumerator.MoveNext())
      {
        pNode = (System.Windows.Forms.TreeNode)myEnumerator.Current;
        pValue = SetFindRecursive(pNode, pFindThisTab, pbExist);
        if (pValue != null)
        {
          pValidNode = pValue;
          return pValidNode;
        }
      }

      pValidNode = null;

      return pValidNode;
    }
    
    public bool DoSetEnabled(bool bEnable)
    {
      bool bOk;
      
      if (bEnable)
      {
        tvProp.Enabled = true;
        tabSettings.Enabled = tvProp.Enabled;
        tvProp.BackColor = m_ptvPropBackColor;
      }
      else
      {
        tvProp.Enabled = false;
        tabSettings.Enabled = tvProp.Enabled;
        tvProp.BackColor = System.Drawing.SystemColors.ButtonFace;
      }

      bOk = true;
      
      return bOk;
    }

    public System.Windows.Forms.TreeNode CallFindRecursiveAccounts(System.Windows.Forms.TreeView treeView, sbyte* pText, bool* pbExist)
    {
      int i;
      System.Windows.Forms.TreeNode pValidNode;
      System.Collections.IEnumerator myEnumerator = null;
      System.Windows.Forms.TreeNode pNode;
      System.Windows.Forms.TreeNode pValue;
      System.Windows.Forms.TreeNodeCollection nodes = null;
      bool bCanAdd;

      myEnumerator = null;
      pNode = null;
      pValidNode = null;

      m_iCurFoundNode = -1;
      System.Array.Clear(m_pFoundNodes, 0, m_pFoundNodes.Length);
      
      nodes = treeView.Nodes;
      myEnumerator = nodes.GetEnumerator();
      while (myEnumerator.MoveNext())
      {
        pNode = (System.Windows.Forms.TreeNode)myEnumerator.Current;
        pValue = SetFindRecursiveAccounts(pNode, pText, pbExist);
        if (pValue != null && m_iCurFoundNode < 128)
        {
          bCanAdd = false;
          for (i = 0; i < m_pFoundNodes.Length && !bCanAdd; i ++)
          {
            if (m_pFoundNodes[i] == pValue)
            {
              bCanAdd = true;
            }
          }
          if (!bCanAdd)
          {
            m_iCurFoundNode ++;
            m_pFoundNodes[m_iCurFoundNode] = pValue;
          }
        }
      }

      if (m_iCurFoundNode != -1)
      {
        m_iCurFoundNode = 0;
      }
      
      return null;
    }

    
    public bool IsSyncClient()
    {
      bool bSyncActive;

      bSyncActive = (!Logon.IsSrvInSingleMode(m_pLSOwner, 0)) ? true : false;

      return bSyncActive;
    }

    #region Event Handler
   
    public void re_MouseHover(object sender, EventArgs e)
    {
      Control pControl = null;
      
      pControl = (Control)sender;
      if (pControl != null)
      {
        pControl.BackColor = SystemColors.InactiveBorder;
      }
    }

    public void re_MouseLeave(object sender, EventArgs e)
    {
      Control pControl = null;
      
      pControl = (Control)sender;
      if (pControl != null)
      {
        pControl.BackColor = SystemColors.ButtonFace;
      }
    }

    private void lblTitle_DoubleClick(object sender, EventArgs e)
    {
      btnMaximize_Click(sender, e);
    }

    private void toolStrip_DoubleClick(object sender, EventArgs e)
    {
      btnMaximize_Click(sender, e);
    }

    private void toolStrip_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e != null && e.Button == MouseButtons.Left)
      {
        m_LocPoint = e.Location;
        m_bLocPointValid = true;
      }
    }

    private void toolStrip_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (m_bLocPointValid && e != null && e.Button == MouseButtons.Left)
      {
        this.Left = this.Left + (e.Location.X - m_LocPoint.X);
        this.Top = this.Top + (e.Location.Y - m_LocPoint.Y);
      }
    }

    private void frmRalvaRio_Deactivate(object sender, System.EventArgs e)
    {
      m_bLocPointValid = false;
    }

    private void btnReg_Click(object sender, System.EventArgs e)
    {
      OnReg();
    }

    private void tbbtnUpdate_Click(object sender, System.EventArgs e)
    {
      DoLSUpdate();
    }

    private void btnMinimize_Click(object sender, System.EventArgs e)
    {
      this.WindowState = FormWindowState.Minimized;
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      OnCloseApp();
    }

    private void tmrStartUp_Tick(object sender, System.EventArgs e)
    {
      OnStartUpTimer();
    }

    private void frmRalvaRio_Shown(object sender, System.EventArgs e)
    {
      OnShowApp();
    }

    
    private void frmRalvaRio_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      OnClosedApp();
    }

    
    

    private void btnFacebook_Click(object sender, System.EventArgs e)
    {
      OnFacebook();
    }

    private void btnTwitter_Click(object sender, System.EventArgs e)
    {
      OnTwitter();
    }

    private void btnNews_Click(object sender, System.EventArgs e)
    {
      bool bOk = true;

      bOk = Logon.EasyOpenLink(m_pLSOwner, Logon.XLS_TXT_NEWSLETTERLINK(m_pLSOwner), false);//web adress
      Logon.EasyCustomSleep(100);
    }

    private void tbbtnHelp_Click(object sender, System.EventArgs e)
    {
      OnHelp();
    }

    private void tbbtnSupport_Click(object sender, System.EventArgs e)
    {
      bool bOk = true;

      bOk = Logon.EasyOpenLink(m_pLSOwner, Logon.XLS_MAIL_Support(m_pLSOwner, 0), false);//mail adress
    }

    private void tbbtnAbout_Click(object sender, System.EventArgs e)
    {
      OnAbout();
    }

    private void tbbtnChkUpdate_Click(object sender, System.EventArgs e)
    {
      tbbtnChkUpdate.Enabled = false;
      if (sender != null)
        Logon.LogonUpdateClient(m_pLogonLight, m_pLSOwner, true);
      else
        Logon.LogonUpdateClient(m_pLogonLight, m_pLSOwner, false);

      tbbtnChkUpdate.Enabled = true;
    }

    private void tmrClose_Tick(object sender, System.EventArgs e)
    {
      tmrClose.Stop();
      Close();
    }

    private void btnShop_Click(object sender, System.EventArgs e)
    {
      bool bOk = true;

      bOk = Logon.EasyOpenLink(m_pLSOwner, Logon.XLS_TXT_REGISTRATIONSPAGE(m_pLSOwner, 0), false);
    }

    
    private void btntabLogonAccounts_Click(object sender, System.EventArgs e)
    {
      TreeNode pNode = null;
      pNode = DoFindNode(this.tvProp, this.tabLogon1, null);
      if (pNode != null)
      {
        tvProp.SelectedNode = pNode;
      }
    }

    
    private void tvLogonAccounts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyValue == 13)
      {
        e.Handled = true;
      }
      else if (e.KeyValue == 27)
      {
        Close();
        e.Handled = true;
      }
    }

    #endregion

    private void toolStripComboBoxLogonEnc_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (tvProp != null && tvProp.SelectedNode != null)
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
    }

    private void tvProp_EnabledChanged(object sender, System.EventArgs e)
    {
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
        DoReadTabFromReg((System.Windows.Forms.TabPage)e.Node.Tag);
      }
    }

    private void tvProp_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
      if (tvProp != null && tvProp.SelectedNode != null && tvProp.SelectedNode.Tag != null)
      {
        /* save old selection, which tab does the old node BEFORE changing */
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
      }
    }
    
    private void tabSettings_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
    {
      System.Windows.Forms.TreeNode pNode = null;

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
      tbLogonCert.Enabled = false;
      if (Logon.LogonCertSelect(m_pGUIProp, true, false))
      {
        if (!Logon.LogonGetSingleMode(m_pLSOwner))
        {
          Logon.LogonSetSingleMode(m_pLSOwner, 1);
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
      this.reAdminUpdate.Enabled = this.tbAdminUpdate.Enabled;
      
      if (sender != null)
      {
        Logon.ClientAdminUpdates(m_pGUIProp, true, false);
      }
      else
      {
        Logon.ClientAdminUpdates(m_pGUIProp, false, false);
      }
      
      this.tbAdminUpdate.Enabled = true;
      this.reAdminUpdate.Enabled = this.tbAdminUpdate.Enabled;
    }

    private void tbResetMessages_Click(object sender, System.EventArgs e)
    {
      //disable this
      tbResetMessages.Enabled = false;
      this.tbResetMessagesLogon.Enabled = this.tbResetMessages.Enabled;
      if (Logon.LogonResetAllMessages(m_pGUIProp, true))
      {
        //simply process messages and return
        Logon.EasyCustomSleep(500);
      }
      
      //reenable
      tbResetMessages.Enabled = true;
      this.tbResetMessagesLogon.Enabled = this.tbResetMessages.Enabled;
    }

    
    private void tbLogonInitCard_Click(object sender, System.EventArgs e)
    {
      tbLogonInitCard.Enabled = false;
      this.tbbtnUpdate_Click(sender, e);
      if (Logon.LogonInitCard(m_pGUIProp))
      {
        DoReadTabLogon(tabLogon1, false);
        Logon.EasyCustomSleep(250);
      }

      tbLogonInitCard.Enabled = true;
    }

    private void chkLogonSyncActive_CheckedChanged(object sender, System.EventArgs e)
    {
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
      if (this.Visible)
      {
        DoLSUpdate();
      }
    }

    
    private void toolStripButtonExpand_Click(object sender, System.EventArgs e)
    {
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
      if (e != null && e.KeyValue == 13)
      {
        toolStripButtonSearchAccount_Click(sender, null);
        e.Handled = true;
        e.SuppressKeyPress = true;
      }
    }

    private void toolStripSearchBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (e != null && e.KeyChar == 13)
      {
        e.Handled = true;
      }
    }
    private void btnLogonStatus_Click(object sender, System.EventArgs e)
    {
      string sTxt;

      sTxt = new string(Logon.XLS_INFO_WAIT_PROGRESS(m_pLSOwner));
      btnLogonStatus.Text = sTxt;
      Logon.LogonReadStatusToForm(m_pGUIProp, tvLogonStatus);
      btnLogonStatus.Visible = false;
    }

    
    private void btnDataSrc_Click(object sender, System.EventArgs e)
    {
    }

    private void cmbODBCDriver_SelectionChangeCommitted(object sender, System.EventArgs e)
    {
      if (this.Visible && tvProp != null && tvProp.SelectedNode != null)
      {
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
        DoReadTabFromReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);

        btnUebernehmenODBC.Enabled = true;
      }
    }

    private void btnUebernehmenODBC_Click(object sender, System.EventArgs e)
    {
      btnUebernehmenODBC.Enabled = false;
      if (this.Visible)
      {
        DoSaveTabToReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
        DoReadTabFromReg((System.Windows.Forms.TabPage)tvProp.SelectedNode.Tag);
      }
    }

    private void txtODBCDataSrc_TextChanged(object sender, System.EventArgs e)
    {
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
      if (!m_bOnHMRSrcClientUpdate)
      {
        btnHMRSrcClient_Click(sender, e);
      }
    }
  }
}
