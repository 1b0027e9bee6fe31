using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SView5;

namespace SView5
{
	public partial class DialogSVPreferences : System.Windows.Forms.Form
	{	
		public int _exit = 0;

		public int _changed = 0;

		public string progdir, envdir, envarcdir;
 		public string _cpname;

		private int selindex = 0;

		private unsafe SV_GfxBuffer* _gfxb = null;
		private int _areaflag = 0;
		private int _areaL = 0, _areaT = 0;
		private int _areaW = 0, _areaH = 0;

		private System.Windows.Forms.ListBox listBoxCP;
		private System.Windows.Forms.Button buttonModify;
		private System.Windows.Forms.Button buttonDisable;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonUse;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.CheckBox checkBoxGfxRef;
		private System.ComponentModel.Container components = null;
		
		unsafe SV_ControlPad* CPInfoFile = null;
		unsafe SV_ControlPad* CPFile = null;
		unsafe List* CPList = null;
		unsafe List* WizCPList = null;
		unsafe CPSection* actcpsect = null;

		public DialogSVPreferences()
		{
			InitializeComponent();			
		}

		public unsafe void ShowDialogP(string cpname, string pdir, string edir, string erdir, SV_GfxBuffer *gfxb,
			int areaflag, int areaL, int areaT, int areaW, int areaH)
		{
			this._cpname = cpname;
			this.progdir = pdir;			
			this.envdir = edir;
			this.envarcdir = erdir;

			this._exit = 1;
			this.selindex = 0;

			this._gfxb = gfxb;
			this._areaflag = areaflag;
			this._areaL = areaL;
			this._areaT = areaT;
			this._areaW = areaW;
			this._areaH = areaH;
			if (this._gfxb == null) 
			{
				// Without a graphics buffer the reference checkbox is hidden and unchecked, so it
				// cannot be used as a reference.
				this.checkBoxGfxRef.Enabled = false;
				this.checkBoxGfxRef.Visible = false;
				this.checkBoxGfxRef.Checked = false;
			}

			// SV_ChangePrefsInit and SV_ChangePrefsDeInit wrap the modal ShowDialog call, so the
			// native lists live exactly as long as the dialog is open.
			SV_ChangePrefsInit((byte*) Module1._stringtochar(this._cpname));

			ShowDialog();

			SV_ChangePrefsDeInit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Form Designer generated code
		
		private void InitializeComponent()
		{
			this.listBoxCP = new System.Windows.Forms.ListBox();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonDisable = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonUse = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.checkBoxGfxRef = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// listBoxCP
			// 
			this.listBoxCP.FormattingEnabled = true;
			this.listBoxCP.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
			this.listBoxCP.Location = new System.Drawing.Point(12, 12);
			this.listBoxCP.Name = "listBoxCP";
			this.listBoxCP.Size = new System.Drawing.Size(387, 121);
			this.listBoxCP.TabIndex = 0;
			this.listBoxCP.DoubleClick += new System.EventHandler(this.listBoxCP_DoubleClick);
			// 
			// buttonModify
			// 
			this.buttonModify.Location = new System.Drawing.Point(11, 134);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(102, 23);
			this.buttonModify.TabIndex = 1;
			this.buttonModify.Text = "Modify";
			this.buttonModify.UseVisualStyleBackColor = true;
			this.buttonModify.Click += new System.EventHandler(this.listBoxCP_DoubleClick);
			// 
			// buttonDisable
			// 
			this.buttonDisable.Location = new System.Drawing.Point(112, 134);
			this.buttonDisable.Name = "buttonDisable";
			this.buttonDisable.Size = new System.Drawing.Size(102, 23);
			this.buttonDisable.TabIndex = 2;
			this.buttonDisable.Text = "Disable";
			this.buttonDisable.UseVisualStyleBackColor = true;
			this.buttonDisable.Click += new System.EventHandler(this.buttonDisable_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(299, 169);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(102, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonUse
			// 
			this.buttonUse.Location = new System.Drawing.Point(198, 169);
			this.buttonUse.Name = "buttonUse";
			this.buttonUse.Size = new System.Drawing.Size(102, 23);
			this.buttonUse.TabIndex = 3;
			this.buttonUse.Text = "Save Global";
			this.buttonUse.UseVisualStyleBackColor = true;
			this.buttonUse.Click += new System.EventHandler(this.buttonOKGlobal_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(97, 169);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(102, 23);
			this.buttonSave.TabIndex = 5;
			this.buttonSave.Text = "Save User";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// checkBoxGfxRef
			// 
			this.checkBoxGfxRef.AutoSize = true;
			this.checkBoxGfxRef.Checked = true;
			this.checkBoxGfxRef.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGfxRef.Location = new System.Drawing.Point(220, 138);
			this.checkBoxGfxRef.Name = "checkBoxGfxRef";
			this.checkBoxGfxRef.Size = new System.Drawing.Size(185, 17);
			this.checkBoxGfxRef.TabIndex = 6;
			this.checkBoxGfxRef.Text = "Use loaded graphics as reference";
			this.checkBoxGfxRef.UseVisualStyleBackColor = true;
			// 
			// DialogSVPreferences
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(411, 199);
			this.Controls.Add(this.checkBoxGfxRef);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonUse);
			this.Controls.Add(this.buttonDisable);
			this.Controls.Add(this.buttonModify);
			this.Controls.Add(this.listBoxCP);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "DialogSVPreferences";
			this.Text = "SView5 Preferences (.cpinfo)";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		unsafe void SV_ChangePrefsDeInit()
		{			
			if (CPFile != null)
				SV_FreeCPContent(CPFile);
			if (CPInfoFile != null)
				SV_FreeCPContent(CPInfoFile);
			if (CPList != null)
				SV_FreeCPSectionList(CPList);
			if (WizCPList != null)
				SV_FreeWizList(WizCPList);
			
		}

		unsafe void UpdateLV()
		{			            		
			// Every rebuild marks the preferences as changed, even when nothing was modified.
			this._changed = 1;
			// Both old lists are freed before building new ones; WizCPList is set to null so it is
			// not freed twice if SV_GetCPSectionList returns null.
			if (CPList != null)
				SV_FreeCPSectionList(CPList);
			if (WizCPList != null)
				SV_FreeWizList(WizCPList);
			WizCPList = null;
			CPList = SV_GetCPSectionList(CPInfoFile, CPFile);
			if (CPList != null) 
			{
				WizCPList = SV_WizCPList(CPList);	

				actcpsect = SV_GetCPSectionEntry(CPList, selindex);
				// selindex must still be a valid row after the rebuild; an index past the end of
				// the list box makes the assignment throw.
				listBoxCP.SelectedIndex = selindex;
			}
		}
		
		unsafe void SV_FreeNodeList(List *NodeList)
		{
			Node* tnode;
			if (NodeList != null) 
			{
				tnode = (Node*) NodeList->mlh.head; 
				// The list header is its own end marker: walking stops at the address 4 bytes into
				// the List, which is where the head pointer is set by SV_WizCPList.
				while ((tnode != null) && (tnode != (Node*) ((nint) NodeList + 4)))
				{
					// Always unlinks the current head and then reads head again, so the loop never
					// follows a succ pointer of a freed node.
					Module1.Remove(tnode);
					Module1.FreeVec(tnode);	
					tnode = (Node*) NodeList->mlh.head; 
				}					
				Module1.FreeVec(NodeList);			
			}
		}
		
		unsafe Node* SV_GetNodeEntry(List *NodeList, int entrynum)
		{
			Node* tnode;
			uint i = 0;
			Node* node = null;
			if (NodeList != null) 
			{
				tnode = (Node*) NodeList->mlh.head; 
				// Returns null when entrynum is negative or not less than the number of entries.
				while ((tnode != null) && (tnode != (Node*) ((nint) NodeList + 4)))
				{
					if ((int) i == entrynum)
					{
						node = tnode;
						break;
					}
					tnode = (Node*) tnode->mln.succ; 				
					i++;
				}					
			}
			return(node);
		}
		unsafe uint SV_GetNodeNum(List *NodeList, byte* content)
		{
			Node* tnode;
			uint i = 0, matchIndex = 0;
			if (NodeList != null) 
			{
				tnode = (Node*) NodeList->mlh.head; 
				while ((tnode != null) && (tnode != (Node*) ((nint) NodeList + 4)))
				{
					if (Module1.stricmp(tnode->mln.name, (sbyte *) content) == 0)
					{
						matchIndex = i;
						break;
					}
					tnode = (Node*) tnode->mln.succ; 				
					i++;
				}					
			}
			// Returns 0 both for a match on the first node and for no match, so the caller cannot
			// tell them apart.
			return(matchIndex);
		}
		unsafe uint SV_GetArrayNum(uint* array, byte* content)
		{
			int i = 0;
			uint matchIndex = 0;
			if (array != null)
			{			
				// The array ends at the first zero entry and is read in 4-byte steps through an
				// int cast, so each entry is treated as a 32-bit address.
				while ((((uint*) ((int) array + (i * 4)))[0]) != 0)
				{
					if (Module1.stricmp((sbyte*) (((uint *) ((int) array + (i * 4)))[0]), (sbyte *) content) == 0)
					{
						matchIndex = (uint) i;
						break;
					}
					i++;				
				}					
			}
			// As in SV_GetNodeNum, index 0 also stands for "not found".
			return(matchIndex);
		}
		unsafe List *SV_WizCPList(List *mlist)
		{
			uint i, count;
			CPSection *node;
			WizCPNode *wnode;

			// Allocates 16 bytes for the header; AllocVec's second argument is 1 in every call.
			List *WizList = (List *) Module1.AllocVec(16u, 1u); 
			
			if (WizList != null) 
			{
				// The list box is rebuilt from the section list each time, so its indices match
				// the WizCPList order, and SV_GetCPSectionEntry uses the same order.
				listBoxCP.Items.Clear();
				
				count = SV_CountListEntries(mlist);		
				// An empty list: head points at the tail field (offset 4), tail is 0, and tailpred
				// points back at the header. Every walk in this file relies on this layout.
				Module1.InitList(WizList);

				for (i = 0; i < count; i++)
				{					
					node = SV_GetCPSectionEntry(mlist, (int) i);
					// If a node cannot be allocated, that section is skipped, so the list box then
					// has fewer rows than mlist has entries.
					wnode = (WizCPNode *) Module1.AllocVec(20u, 1u); 
					if (wnode != null)
					{
						wnode->mlnode = node;					
						listBoxCP.Items.Add(Module1._chartostring(node->mln.name));						
						Module1.AddTail(WizList, (Node *) wnode);			
					}
				}					
			}
			return(WizList);
		}

		unsafe void SV_FreeWizList(List *WizList)
		{
			Node* tnode;
			if (WizList != null) 
			{
				tnode = (Node*) WizList->mlh.head; 
				while ((tnode != null) && (tnode != (Node*) ((nint) WizList + 4)))
				{
					Module1.Remove(tnode);
					Module1.FreeVec(tnode);	
					tnode = (Node*) WizList->mlh.head; 
				}					
				Module1.FreeVec(WizList);			
			}
		}

		unsafe uint SV_CountListEntries(List *mlist)
		{
			CPSection *tnode;
			uint i = 0;

			if (mlist != null) 
			{
				tnode = (CPSection*) mlist->mlh.head; 
				while ((tnode != null) && (tnode != (CPSection*) ((nint) mlist + 4)))
				{
					tnode = (CPSection*) tnode->mln.succ; 				
					i++;
				}					
			}
			return(i);
		}

		unsafe void SV_FreeCPContent(SV_ControlPad *pad)
		{
			if (pad != null) 
			{
				Module1.SVSUP_FreeControlPad(pad);
			}
		}

		unsafe void SV_FreeCPSectionList(List *CPSectionList)
		{
			CPSection* tnode;
			if (CPSectionList != null) 
			{
				tnode = (CPSection*) CPSectionList->mlh.head; 
				while ((tnode != null) && (tnode != (CPSection*) ((nint) CPSectionList + 4)))
				{
					Module1.Remove((Node *) tnode);
					Module1.FreeVec(tnode);	
					tnode = (CPSection*) CPSectionList->mlh.head; 
				}					
				Module1.FreeVec(CPSectionList);			
			}
		}
		
		unsafe CPSection *SV_GetCPSectionEntry(List *CPSectionList, int entrynum)
		{			
			CPSection* tnode;
			uint i = 0;
			CPSection* node = null;
			if (CPSectionList != null) 
			{
				tnode = (CPSection*) CPSectionList->mlh.head; 
				while ((tnode != null) && (tnode != (CPSection*) ((nint) CPSectionList + 4)))
				{
					if ((int) i == entrynum)
					{
						node = tnode;
						break;
					}
					tnode = (CPSection*) tnode->mln.succ; 				
					i++;
				}					
			}	
			return(node);
		}
		
		unsafe CPSection *SV_GetCPSectionName(List *CPSectionList, sbyte *entryname)
		{			
			CPSection* tnode;
			CPSection* node = null;
			if (CPSectionList != null) 
			{
				tnode = (CPSection*) CPSectionList->mlh.head; 
				while ((tnode != null) && (tnode != (CPSection*) ((nint) CPSectionList + 4)))
				{
					if (Module1.stricmp(entryname, tnode->mln.name) == 0)
					{
						node = tnode;
						break;
					}
					tnode = (CPSection*) tnode->mln.succ; 				
				}					
			}	
			return(node);
		}

		unsafe void buttonDisable_Click(object sender, EventArgs e)
		{
			if (listBoxCP.SelectedItem == null)
				return;
			string s = listBoxCP.SelectedItem.ToString();	
			selindex = listBoxCP.SelectedIndex;		
			actcpsect = SV_GetCPSectionName(CPList, Module1._stringtochar(s));
			if (actcpsect != null) 
			{
				SV_DelCP(actcpsect, CPFile);
				// CPFile is set to null right after SV_DelCP, so DeInit and later calls do not
				// free it again.
				CPFile = null;
				UpdateLV();
			}
		}		
			
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			_exit = 1;			
			Close();
		}
			
		private unsafe int ColorSelect(SV_GfxBuffer *source, int* R, int *G, int *B, int *A, int *I)
		{
			DialogCPColor c = new DialogCPColor();

			c.ShowDialogP(source, this.progdir, this.envdir);

			*A = 0; *B = 0; *G = 0; *R = 0; *I = -1;
			if (c._exit == 0)
			{
				*R = c._R;				
				*G = c._G;				
				*B = c._B;				
				*A = c._A;				
				*I = c._I;				
				return(1);		
			}
			return(0);
		}
	}
}
