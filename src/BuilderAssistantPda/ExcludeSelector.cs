/*
 * A dialog that links exclude areas to rooms in the shared BuilderDataSet singleton. The
 * constructor fills the room combo box and a four-column list of every exclude area. Picking a
 * room loads that room's exclude areas into the second combo box, and picking an entry there sets
 * the current exclude. Add takes the row highlighted in the list view, while Remove acts on
 * whichever exclude was last made current. Rooms and excludes are matched by name everywhere, and
 * the two fields below carry the working selection between handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelvaVia.BuilderLib;

namespace BuilderAssistantPda
{
	public class ExcludeSelector : System.Windows.Forms.Form
	{
		private const string			ecProductName = "Builders Assistant";

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbExSelCurrRoom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Starts at 1; its value is converted to int and passed as the count on each Add.
		/// </summary>
		private System.Windows.Forms.NumericUpDown udExSelExcludeCount;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnExSelAdd;
		private System.Windows.Forms.Button btnExSelCancel;
		private System.Windows.Forms.ColumnHeader colHdrExSelName;
		private System.Windows.Forms.ColumnHeader colHdrExSelType;
		private System.Windows.Forms.ColumnHeader colHdrExSelWidth;
		private System.Windows.Forms.ColumnHeader colHdrExSelLength;
		private System.Windows.Forms.ListView lvExExcludeList;
		private System.Windows.Forms.TextBox tbExSelEstCost;
		private System.Windows.Forms.Button btnExSelRemove;
		private System.Windows.Forms.ComboBox cbExSelCurrExclude;

		/// <summary>
		/// Set by Add from the list view and by the exclude combo box handler; Remove acts on it.
		/// </summary>
		private TelvaVia.BuilderLib.BuilderExcludeArea _currentExclude;
		/// <summary>
		/// Set only by the room combo box handler; Add and Remove do nothing without it.
		/// </summary>
		private TelvaVia.BuilderLib.BuilderRoom _currentRoom;

		public ExcludeSelector()
		{
			InitializeComponent();
			//set up the room combo box
			BuilderRoom[] tmpRoom = BuilderDataSet.Instance.GetRooms();
			cbExSelCurrRoom.Items.Clear();
			if (tmpRoom != null)
			{
				if (tmpRoom.Length >0)
				{
					foreach (BuilderRoom br in tmpRoom)
						cbExSelCurrRoom.Items.Add(br.RoomName);
					// The SelectedIndexChanged handler is already wired by InitializeComponent, so
					// this line fires it. That sets _currentRoom and loads the first room's
					// excludes.
					cbExSelCurrRoom.SelectedIndex = 0;
				}
			}
			//set up the Exclude list view
			BuilderExcludeArea[] tmpEx = BuilderDataSet.Instance.GetExcludeAreas();
			lvExExcludeList.Items.Clear();
			// The Name, Type, Width and Length columns follow the column header order, and width
			// and length are shown as feet and inches.
			string[] name = new String[4];
			ListViewItem item = null;
			if (tmpEx != null)
			{
				if (tmpEx.Length >0)
				{
					foreach (BuilderExcludeArea bex in tmpEx)
					{
						name[0] = bex.ExcludeName;
						name[1] = bex.ExcludeType.ToString();
						name[2] = BuilderMath.ToFeetInches(bex.Width);
						name[3] = BuilderMath.ToFeetInches(bex.Length);
						item = new ListViewItem(name);
						lvExExcludeList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Uses only the first selected row and resolves it by the text in its Name column. It
		/// returns null when no row is selected or no area has that name.
		/// </summary>
		private BuilderExcludeArea GetSelExcludeFromListView()
		{
			BuilderExcludeArea currex = null;
			int index = -1;
			if (lvExExcludeList.SelectedIndices != null)
			{
				if(lvExExcludeList.SelectedIndices.Count > 0)
				{
					index = lvExExcludeList.SelectedIndices[0];
					ListViewItem item = lvExExcludeList.Items[index];
					currex = BuilderDataSet.Instance.FindExcludeAreaByName(item.SubItems[0].Text);
				}
			}
			return currex;
		}

		/// <summary>
		/// Linear search for the first item equal to the name. For items {"Door", "Window"},
		/// "Window" gives 1, and any name not present gives -1.
		/// </summary>
		public int FindExcludeInCb(string excludeName)
		{
			int foundindex = -1;
			if (cbExSelCurrExclude.Items.Count > 0)
			{
				for (int i=0;i<cbExSelCurrExclude.Items.Count;i++)
				{
					if (cbExSelCurrExclude.Items[i].Equals(excludeName))
					{
						foundindex = i;
						break;
					}
				}
			}
			return foundindex;
		}

		private void LoadExcludeCbFromRoom()
		{
			// Clearing first keeps a previous room's names out of the list when the room changes.
			cbExSelCurrExclude.Items.Clear();
			if (_currentRoom != null)
			{
				//set up the exclude combo box
				BuilderExcludeArea[] tmpex = BuilderDataSet.Instance.FindExcludeAreasForRoom(_currentRoom);

				if (tmpex != null)
				{
					if (tmpex.Length >0)
					{
						foreach (BuilderExcludeArea bex in tmpex)
							cbExSelCurrExclude.Items.Add(bex.ExcludeName);
						// Selecting the first name fires the exclude handler, which makes that
						// area current.
						cbExSelCurrExclude.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cbExSelCurrRoom = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.udExSelExcludeCount = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.tbExSelEstCost = new System.Windows.Forms.TextBox();
			this.btnExSelAdd = new System.Windows.Forms.Button();
			this.btnExSelCancel = new System.Windows.Forms.Button();
			this.lvExExcludeList = new System.Windows.Forms.ListView();
			this.colHdrExSelName = new System.Windows.Forms.ColumnHeader();
			this.colHdrExSelType = new System.Windows.Forms.ColumnHeader();
			this.colHdrExSelWidth = new System.Windows.Forms.ColumnHeader();
			this.colHdrExSelLength = new System.Windows.Forms.ColumnHeader();
			this.btnExSelRemove = new System.Windows.Forms.Button();
			this.cbExSelCurrExclude = new System.Windows.Forms.ComboBox();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(0, 8);
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.Text = "Selected Room:";
			// 
			// cbExSelCurrRoom
			// 
			this.cbExSelCurrRoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cbExSelCurrRoom.Location = new System.Drawing.Point(88, 8);
			this.cbExSelCurrRoom.Size = new System.Drawing.Size(144, 21);
			this.cbExSelCurrRoom.SelectedIndexChanged += new System.EventHandler(this.cbExSelCurrRoom_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(0, 32);
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "Selected Exclude:";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(0, 56);
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.Text = "Number Req:";
			// 
			// udExSelExcludeCount
			// 
			this.udExSelExcludeCount.Location = new System.Drawing.Point(88, 56);
			this.udExSelExcludeCount.Size = new System.Drawing.Size(48, 20);
			this.udExSelExcludeCount.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(0, 80);
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.Text = "Estimate Cost:";
			// 
			// tbExSelEstCost
			// 
			this.tbExSelEstCost.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.tbExSelEstCost.Location = new System.Drawing.Point(88, 80);
			this.tbExSelEstCost.ReadOnly = true;
			this.tbExSelEstCost.Size = new System.Drawing.Size(144, 21);
			this.tbExSelEstCost.Text = "Avaiable in Pro Version Only";
			// 
			// btnExSelAdd
			// 
			this.btnExSelAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnExSelAdd.Location = new System.Drawing.Point(8, 120);
			this.btnExSelAdd.Size = new System.Drawing.Size(64, 20);
			this.btnExSelAdd.Text = "Add";
			this.btnExSelAdd.Click += new System.EventHandler(this.btnExSelAdd_Click);
			// 
			// btnExSelCancel
			// 
			this.btnExSelCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnExSelCancel.Location = new System.Drawing.Point(160, 120);
			this.btnExSelCancel.Size = new System.Drawing.Size(64, 20);
			this.btnExSelCancel.Text = "Close";
			this.btnExSelCancel.Click += new System.EventHandler(this.btnExSelCancel_Click);
			// 
			// lvExExcludeList
			// 
			this.lvExExcludeList.Columns.Add(this.colHdrExSelName);
			this.lvExExcludeList.Columns.Add(this.colHdrExSelType);
			this.lvExExcludeList.Columns.Add(this.colHdrExSelWidth);
			this.lvExExcludeList.Columns.Add(this.colHdrExSelLength);
			this.lvExExcludeList.Location = new System.Drawing.Point(0, 144);
			this.lvExExcludeList.Size = new System.Drawing.Size(240, 128);
			this.lvExExcludeList.View = System.Windows.Forms.View.Details;
			// 
			// colHdrExSelName
			// 
			this.colHdrExSelName.Text = "Name";
			this.colHdrExSelName.Width = 60;
			// 
			// colHdrExSelType
			// 
			this.colHdrExSelType.Text = "Type";
			this.colHdrExSelType.Width = 60;
			// 
			// colHdrExSelWidth
			// 
			this.colHdrExSelWidth.Text = "Width";
			this.colHdrExSelWidth.Width = 60;
			// 
			// colHdrExSelLength
			// 
			this.colHdrExSelLength.Text = "Length";
			this.colHdrExSelLength.Width = 60;
			// 
			// btnExSelRemove
			// 
			this.btnExSelRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnExSelRemove.Location = new System.Drawing.Point(80, 120);
			this.btnExSelRemove.Size = new System.Drawing.Size(64, 20);
			this.btnExSelRemove.Text = "Remove";
			this.btnExSelRemove.Click += new System.EventHandler(this.btnExSelRemove_Click);
			// 
			// cbExSelCurrExclude
			// 
			this.cbExSelCurrExclude.Location = new System.Drawing.Point(88, 32);
			this.cbExSelCurrExclude.Size = new System.Drawing.Size(144, 22);
			this.cbExSelCurrExclude.SelectedIndexChanged += new System.EventHandler(this.cbExSelCurrExclude_SelectedIndexChanged);
			// 
			// ExcludeSelector
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.Controls.Add(this.cbExSelCurrExclude);
			this.Controls.Add(this.btnExSelRemove);
			this.Controls.Add(this.lvExExcludeList);
			this.Controls.Add(this.btnExSelCancel);
			this.Controls.Add(this.btnExSelAdd);
			this.Controls.Add(this.tbExSelEstCost);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.udExSelExcludeCount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbExSelCurrRoom);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "ExcludeSelector";

		}
		#endregion

		private void btnExSelAdd_Click(object sender, System.EventArgs e)
		{
			_currentExclude = this.GetSelExcludeFromListView();
			if (_currentRoom != null && _currentExclude != null)
			{
				int foundIndex = FindExcludeInCb(_currentExclude.ExcludeName);
				if (foundIndex<0)
				{
					// The name is added only once; the count below is added to the pair's running
					// count on every Add.
					cbExSelCurrExclude.Items.Add(_currentExclude.ExcludeName);
					// A newly added name sits at the end, so this finds it at Count - 1.
					foundIndex = FindExcludeInCb(_currentExclude.ExcludeName);
				}
				// Selecting the entry keeps the combo box in step with the area just added to the
				// room.
				cbExSelCurrExclude.SelectedIndex = foundIndex;
				BuilderDataSet.Instance.AddExcludeByRoomToDataSet(_currentRoom,_currentExclude, Convert.ToInt32(udExSelExcludeCount.Value));
			}
			else
			{
				MessageBox.Show("Select room and exclude before add.",ecProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}

		private void btnExSelCancel_Click(object sender, System.EventArgs e)
		{
			// Close reports OK whether or not anything was added or removed.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnExSelRemove_Click(object sender, System.EventArgs e)
		{
			if (_currentRoom != null && _currentExclude != null)
			{
				int foundIndex = FindExcludeInCb(_currentExclude.ExcludeName);
				// If the current exclude's name is not in the combo box, nothing is removed and no
				// message is shown.
				if (foundIndex >=0)
				{
					BuilderDataSet.Instance.RemoveExcludeByRoomFromDataSet(_currentRoom,_currentExclude);
					cbExSelCurrExclude.Items.RemoveAt(foundIndex);
					// Reselecting the first remaining entry makes it the current exclude for the
					// next Remove.
					if (cbExSelCurrExclude.Items.Count > 0)
						cbExSelCurrExclude.SelectedIndex = 0;
				}
			}
			else
			{
				MessageBox.Show("Select room and exclude before remove.",ecProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}

		private void cbExSelCurrRoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//set up the exclude combo box based on the selected room
			int index = cbExSelCurrRoom.SelectedIndex;
			if (index >= 0) 
			{
				// The cast holds because the constructor adds only room names to this combo box.
				_currentRoom = BuilderDataSet.Instance.FindRoomByName((string)(cbExSelCurrRoom.Items[index]));
				if (_currentRoom != null) 
				{
					LoadExcludeCbFromRoom();
				}
			}
		}

		private void cbExSelCurrExclude_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//set up the current exclude area
			int index = cbExSelCurrExclude.SelectedIndex;
			if (index >= 0) 
			{
				// Looked up by name, just as the list view selection is resolved in
				// GetSelExcludeFromListView.
				_currentExclude = BuilderDataSet.Instance.FindExcludeAreaByName((string)(cbExSelCurrExclude.Items[index]));
			}
		}

	}
}
