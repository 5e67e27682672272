using Omron.EasyKM.Library;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Omron.EasyKM.Forms
{
	public partial class EnvironmentSettingForm : KMFormBase
	{
		/// <summary>
		/// Saves the connection settings shown on the form to the network configuration file. Only
		/// the section for the chosen network type is rewritten: serial mode leaves the Ethernet
		/// entries untouched, and Ethernet mode leaves the RS232C entries untouched.
		/// </summary>
		private void WriteNetWorkSetup()
		{
			FileController instance = FileController.GetInstance(1);
			AbstractFileReadWriter configFileInstance = instance.GetConfigFileInstance(FileController.ConfigKind.KMNet);

			try
			{
				configFileInstance.WriteAppoint("BASE", "NET_TYPE", this.cmbNetworkType.KMSelectedValue.ToString());
				configFileInstance.WriteAppoint("BASE", "PROTOCOL", this.cmbProtocol.KMSelectedValue.ToString());
				configFileInstance.WriteAppoint("BASE", "MONI_CYCLE", this.cmbInterval.KMSelectedValue.ToString());
				if (this.rdoAlertOn.Checked)
				{
					configFileInstance.WriteAppoint("ALERT", "SOUND", "1");
				}
				else
				{
					configFileInstance.WriteAppoint("ALERT", "SOUND", "0");
				}
				// Network type "0" selects the RS232C port settings; any other value writes the
				// PC-side address and the Ethernet unit table instead.
				if (this.cmbNetworkType.KMSelectedValue.ToString() == "0")
				{
					configFileInstance.WriteAppoint("RS232C", "PORT", this.cmbPort.KMSelectedValue.ToString());
					configFileInstance.WriteAppoint("RS232C", "BAUD_RATE", this.cmbBaudrate.KMSelectedValue.ToString());
					configFileInstance.WriteAppoint("RS232C", "DATA_BITS", this.cmbDatabit.KMSelectedValue.ToString());
					configFileInstance.WriteAppoint("RS232C", "STOP_BITS", this.cmbStopbit.KMSelectedValue.ToString());
					configFileInstance.WriteAppoint("RS232C", "PARITY", this.cmbVerticalParity.KMSelectedValue.ToString());
				}
				else
				{
					configFileInstance.WriteAppoint("ETHERNET_IP", "00", this.cmbPCSideIP.KMSelectedValue.ToString());
					// Entry "00" holds the PC side. Its port is always written empty, while its
					// address comes from the local address list.
					configFileInstance.WriteAppoint("ETHERNET_PORT", "00", string.Empty);
					// Index 0 of kmEtherInfoList is skipped, so entries are written from key "01"
					// upward. For example, with a list length of 5, keys "01" to "04" are written.
					for (int i = 1; i < this.kmEtherInfoList.Length; i++)
					{
						int num = 0;
						string etherName = this.kmEtherInfoList[i].EtherName;
						string text5;
						string text6;
						num = 0;
						// Each octet goes through int.TryParse and back to a string, so leading
						// zeros are dropped: "010" becomes "10". If any octet is not numeric, the
						// whole address is written empty instead of as a partial one.
						if (int.TryParse(this.kmEtherInfoList[i].IPOctet1, out num))
						{
							string text = num.ToString();
							num = 0;
							if (int.TryParse(this.kmEtherInfoList[i].IPOctet2, out num))
							{
								string text2 = num.ToString();
								num = 0;
								if (int.TryParse(this.kmEtherInfoList[i].IPOctet3, out num))
								{
									string text3 = num.ToString();
									num = 0;
									if (int.TryParse(this.kmEtherInfoList[i].IPOctet4, out num))
									{
										string text4 = num.ToString();
										text5 = text + "." + text2 + "." + text3 + "." + text4;
									}
									else
									{
										text5 = string.Empty;
									}
								}
								else
								{
									text5 = string.Empty;
								}
							}
							else
							{
								text5 = string.Empty;
							}
						}
						else
						{
							text5 = string.Empty;
						}
						num = 0;
						// A port that is not numeric is stored empty, in the same way as an
						// address that is not valid.
						if (int.TryParse(this.kmEtherInfoList[i].PortNo, out num))
						{
							text6 = num.ToString();
						}
						else
						{
							text6 = string.Empty;
						}
						configFileInstance.WriteAppoint("ETHERNET_NAME", string.Format("{0:D2}", i), etherName);
						configFileInstance.WriteAppoint("ETHERNET_IP", string.Format("{0:D2}", i), text5);
						configFileInstance.WriteAppoint("ETHERNET_PORT", string.Format("{0:D2}", i), text6);
					}
				}
				if (this.rdoRegularMeasureStandardMode.Checked)
				{
					configFileInstance.WriteAppoint("MEASURE_KIND", "REGULAR_MEASURE", "0");
				}
				else
				{
					configFileInstance.WriteAppoint("MEASURE_KIND", "REGULAR_MEASURE", "1");
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the local IPv4 addresses with an empty string first, so the list always has at
		/// least one item even when the host has no IPv4 address.
		/// </summary>
		private string[] GetIpaddressList()
		{
			string[] array = new string[1];
			string hostName = Dns.GetHostName();
			IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
			array[0] = "";
			for (int i = 0; i < hostEntry.AddressList.Length; i++)
			{
				// Any address whose text contains a colon is taken to be IPv6 and is skipped.
				int num = hostEntry.AddressList[i].ToString().IndexOf(":");
				if (num == -1)
				{
					Array.Resize<string>(ref array, array.Length + 1);
					array[array.Length - 1] = hostEntry.AddressList[i].ToString();
				}
			}
			return array;
		}

		/// <summary>
		/// Binds the unit controls to the KM settings. The arrays are 1-based (slot 0 stays null)
		/// and are sized from the column count of UNIT_NAME, so every other table used here needs
		/// columns "01" up to that count.
		/// </summary>
		private void SetUnitInformation(DataSet ds)
		{
			int num = 0;
			int count = ds.Tables["UNIT_NAME"].Columns.Count;
			this.kmUnitInfoList = new KMUnitInfomation[count + 1];
			this.pnlUnitLeft.SuspendLayout();
			this.pnlUnitRight.SuspendLayout();
			for (int i = 1; i <= count; i++)
			{
				string key = string.Format(EnvironmentSettingForm.KMUNITCONTROL_NAME, i.ToString("D2"));
				string text = i.ToString("D2");
				KMUnitInfomation kmunitInfomation;
				// Units numbered up to RETURN_UNIT are in the left panel and the rest in the
				// right, so the control names must match that split or the cast receives null.
				if (i <= EnvironmentSettingForm.RETURN_UNIT)
				{
					kmunitInfomation = (KMUnitInfomation)this.pnlUnitLeft.Controls[key];
				}
				else
				{
					kmunitInfomation = (KMUnitInfomation)this.pnlUnitRight.Controls[key];
				}
				kmunitInfomation.MachineTypeItems = this.kmUnitItemList.ToArray<KMListItem>();
				kmunitInfomation.EtherUnitItems = this.kmEtherItemList.ToArray<KMListItem>();
				string text2 = ds.Tables["UNIT_NAME"].Rows[0][text].ToString();
				string text3 = ds.Tables["OBJECT"].Rows[0][text].ToString();
				string text4 = ds.Tables["GUI_UNIT_KIND"].Rows[0][text].ToString();
				string text5 = ds.Tables["UNIT_ETHERNET_NO"].Rows[0][text].ToString();
				// A unit counts as set only when GUI_UNIT_KIND is non-empty. A name or flag with
				// no kind is left off the control and the unit is counted as free in
				// lblUnitRestValue.
				if (!string.IsNullOrEmpty(text4))
				{
					kmunitInfomation.UnitName = text2;
					if (string.Equals(text3, "1"))
					{
						kmunitInfomation.TargetFlg = true;
					}
					else
					{
						kmunitInfomation.TargetFlg = false;
					}
					kmunitInfomation.MachineType = text4;
					kmunitInfomation.EtherUnit = text5;
				}
				else
				{
					num++;
				}
				// EditFlg is cleared after the values are loaded, so loading itself is not counted
				// as an edit.
				kmunitInfomation.EditFlg = false;
				kmunitInfomation.ValueChanged += this.kmUnitInfo_ValueChanged;
				this.kmUnitInfoList[i] = kmunitInfomation;
			}
			this.lblUnitRestValue.Text = num.ToString();
			this.pnlUnitLeft.ResumeLayout();
			this.pnlUnitRight.ResumeLayout();
		}

		/// <summary>
		/// Checks each unit that is not marked for deletion. It stops at the first error, shows the
		/// message with the two-digit unit number, moves focus to the field at fault and returns
		/// false.
		/// </summary>
		private bool EntryCk_Unit()
		{
			bool result = false;
			string unitName = string.Empty;
			string text = string.Empty;
			string machineType = string.Empty;
			string etherUnit = string.Empty;
			for (int i = 1; i < this.kmUnitInfoList.Length; i++)
			{
				unitName = this.kmUnitInfoList[i].UnitName;
				if (this.kmUnitInfoList[i].MachineType.Length == 0)
				{
					machineType = string.Empty;
				}
				else
				{
					machineType = this.kmUnitInfoList[i].MachineType;
				}
				if (this.kmUnitInfoList[i].TargetFlg)
				{
					text = "1";
				}
				else
				{
					text = "0";
				}
				if (this.kmUnitInfoList[i].EtherUnit.Length == 0)
				{
					etherUnit = string.Empty;
				}
				else
				{
					etherUnit = this.kmUnitInfoList[i].EtherUnit;
				}
				if (!this.kmUnitInfoList[i].DeleteFlg)
				{
					if (machineType.Length != 0 && unitName.Length == 0)
					{
						this.DispMsg("MEB20004", new string[]
						{
							i.ToString("00")
						});
						this.kmUnitInfoList[i].SetForcus_UnitName();
						return result;
					}
					else
					{
						if (machineType.Length == 0 && unitName.Length != 0)
						{
							this.DispMsg("MEB20005", new string[]
							{
								i.ToString("00")
							});
							this.kmUnitInfoList[i].SetForcus_MachineType();
							return result;
						}
						// A row with no name and no type must also have no target flag and no
						// Ethernet unit. Otherwise it would be a half-defined unit.
						if (unitName.Length == 0 && machineType.Length == 0 && (text == "1" || etherUnit.Length != 0))
						{
							this.DispMsg("MEB20006", new string[]
							{
								i.ToString("00")
							});
							this.kmUnitInfoList[i].SetForcus_UnitName();
							return result;
						}
						// The limit of 20 is in bytes as counted by StringUtility.GetByteLength,
						// not in characters, so multibyte names reach it sooner.
						if (StringUtility.GetByteLength(unitName) > 20)
						{
							this.DispMsg("MEB20007", new string[]
							{
								i.ToString("00")
							});
							this.kmUnitInfoList[i].SetForcus_UnitName();
							return result;
						}
					}
				}
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Writes only the units with EditFlg set. A unit that is marked for deletion, or that has
		/// every field blank, is fully cleared in both the file and the control, and its group
		/// assignments are removed.
		/// </summary>
		private void WriteUnit()
		{
			FileController instance = FileController.GetInstance(1);
			AbstractFileReadWriter configFileInstance = instance.GetConfigFileInstance(FileController.ConfigKind.KMInf);
			try
			{
				DataSet kmInf = Program.SettingData.KMInf;
				DataTable dt = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
				// The comparisons below use a snapshot of KMInf, so they see the values as they
				// were before this save.
				DataSet dataSet = kmInf.Copy();
				DataView dataView = new DataView();
				for (int i = 1; i < this.kmUnitInfoList.Length; i++)
				{
					KMUnitInfomation kmunitInfomation = this.kmUnitInfoList[i];
					if (kmunitInfomation.EditFlg)
					{
						string text = kmunitInfomation.UnitNo.ToString("D2");
						// The part after "||" treats a fully blanked, unflagged unit as a delete
						// even if DeleteFlg was never set.
						if (kmunitInfomation.DeleteFlg || (!kmunitInfomation.DeleteFlg && string.IsNullOrEmpty(kmunitInfomation.UnitName) && !kmunitInfomation.TargetFlg && string.IsNullOrEmpty(kmunitInfomation.MachineType) && string.IsNullOrEmpty(kmunitInfomation.EtherUnit)))
						{
							configFileInstance.WriteAppoint("UNIT_NAME", text, string.Empty);
							kmunitInfomation.UnitName = string.Empty;
							configFileInstance.WriteAppoint("OBJECT", text, "0");
							kmunitInfomation.TargetFlg = false;
							configFileInstance.WriteAppoint("UNIT_KIND", text, string.Empty);
							configFileInstance.WriteAppoint("GUI_UNIT_KIND", text, string.Empty);
							kmunitInfomation.MachineType = string.Empty;
							configFileInstance.WriteAppoint("UNIT_ETHERNET_NO", text, string.Empty);
							kmunitInfomation.EtherUnit = string.Empty;
							this.UpdateRelatedKMINF(configFileInstance, kmunitInfomation, dataView, EnvironmentSettingForm.UnitUpdateKind.Delete);
							this.DeleteGroupingWriteUnit(configFileInstance, text);
							kmunitInfomation.DeleteFlg = false;
						}
						else
						{
							configFileInstance.WriteAppoint("UNIT_NAME", text, kmunitInfomation.UnitName);
							if (kmunitInfomation.TargetFlg)
							{
								configFileInstance.WriteAppoint("OBJECT", text, "1");
							}
							else
							{
								configFileInstance.WriteAppoint("OBJECT", text, "0");
								// A unit that is not a target is removed from every group.
								this.DeleteGroupingWriteUnit(configFileInstance, text);
							}
							// Dependent settings are reset only when the stored UNIT_KIND differs
							// and the new type's GUINo also differs from the stored GUI_UNIT_KIND.
							// A type change within the same GUINo only goes through without
							// touching UNIT_KIND.
							if (!string.Equals(dataSet.Tables["UNIT_KIND"].Rows[0][text].ToString(), kmunitInfomation.MachineType))
							{
								dataView = new DataView(dt);
								dataView.RowFilter = string.Format("{0} = '{1}'", "No", kmunitInfomation.MachineType);
								// dataView[0] assumes the lineup Data table has a row whose No
								// equals the chosen type.
								if (!string.Equals(dataSet.Tables["GUI_UNIT_KIND"].Rows[0][text].ToString(), dataView[0]["GUINo"].ToString()))
								{
									configFileInstance.WriteAppoint("UNIT_KIND", text, kmunitInfomation.MachineType);
									string value = dataView[0]["GUINo"].ToString();
									configFileInstance.WriteAppoint("GUI_UNIT_KIND", text, value);
									this.UpdateRelatedKMINF(configFileInstance, kmunitInfomation, dataView, EnvironmentSettingForm.UnitUpdateKind.Change);
									this.DeleteGroupingWriteUnit(configFileInstance, text);
								}
							}
							configFileInstance.WriteAppoint("UNIT_ETHERNET_NO", text, kmunitInfomation.EtherUnit);
						}
						kmunitInfomation.EditFlg = false;
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Resets the KMInf entries that depend on the unit type. On Change, they are rebuilt blank
		/// from the type's terminal count. On Delete, they are cleared and communication is marked
		/// as not needed.
		/// </summary>
		private void UpdateRelatedKMINF(AbstractFileReadWriter writer, KMUnitInfomation unit, DataView dvLineUp, EnvironmentSettingForm.UnitUpdateKind updateKind)
		{
			string text = unit.UnitNo.ToString("D2");
			string value = string.Empty;
			string value2 = string.Empty;
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			string value3 = string.Empty;
			string text2 = string.Empty;
			string value4 = string.Empty;
			switch (updateKind)
			{
			case EnvironmentSettingForm.UnitUpdateKind.Change:
			{
				// Type "0" means a model with no terminal list, so the terminal strings stay
				// empty.
				text2 = dvLineUp[0]["Type"].ToString();
				if (!string.Equals(text2, "0"))
				{
					DataView dataView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
					DataView dataView2 = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
					DataView dataView3 = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
					dataView.RowFilter = string.Format("{0} = '{1}'", "Data_Id", unit.MachineType);
					dataView2.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[]
					{
						"Data_Id",
						unit.MachineType,
						"System",
						"0"
					});
					dataView3.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[]
					{
						"Data_Id",
						unit.MachineType,
						"System",
						"1"
					});
					// Phase-wire default: empty if the model has no System "0" terminals, "2" if
					// it has only System "0", otherwise the double default.
					if (dataView2.Count == 0)
					{
						value4 = string.Empty;
					}
					else if (dataView3.Count == 0)
					{
						value4 = "2";
					}
					else
					{
						value4 = EnvironmentSettingForm.DEFULT_DOUBLE_APPLICABLE_PHASE_WIRE;
					}
					int count = dataView.Count;
					// For N terminals, this gives N-1 commas for the names and "0" repeated N
					// times with commas between for use. For example, with 3 terminals: ",," and
					// "0,0,0". With zero terminals, the Remove calls would be given a negative
					// start index.
					for (int i = 0; i < count; i++)
					{
						stringBuilder.Append(',');
						stringBuilder2.Append("0");
						stringBuilder2.Append(',');
					}
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
					stringBuilder2.Remove(stringBuilder2.Length - 1, 1);
					value = stringBuilder.ToString();
					value2 = stringBuilder2.ToString();
				}
				value3 = "1";
				break;
			}
			case EnvironmentSettingForm.UnitUpdateKind.Delete:
				value = string.Empty;
				value3 = "0";
				break;
			}
			writer.WriteAppoint("COMMUNICATION_NEED", text, value3);
			writer.WriteAppoint("TERMINAL_NAME", text, value);
			writer.WriteAppoint("TERMINAL_USE", text, value2);
			writer.WriteAppoint("APPLICABLE_PHASE_WIRE", text, value4);
			writer.WriteAppoint("SHORT_JUDGE_VALUE", text, value);
			writer.WriteAppoint("TARGET", text, value);
			writer.WriteAppoint("CONVVAL1_NAME", text, value);
			writer.WriteAppoint("CONVVAL2_NAME", text, string.Empty);
			writer.WriteAppoint("CONVVAL_TOTAL_NAME", text, string.Empty);
			writer.WriteAppoint("CHARGEVAL_UNIT", text, string.Empty);
			writer.WriteAppoint("CONVVAL1_UNIT", text, string.Empty);
			writer.WriteAppoint("CONVVAL2_UNIT", text, string.Empty);
			writer.WriteAppoint("TEMPERATURE_UNIT", text, string.Empty);
			writer.WriteAppoint("REG_FILE_RECREATE_NEED", text, "0");
			writer.WriteAppoint("UNIT_REGULAR", text, value);
			writer.WriteAppoint("UNIT_MINUTE", text, value);
			writer.WriteAppoint("UNIT_HOUR", text, value);
			writer.WriteAppoint("UNIT_DAY", text, value);
		}

		/// <summary>
		/// Removes every entry beginning with strUnitNo from each non-empty GROUPING column, in
		/// both the file and the in-memory table, so later reads match what is on disk.
		/// </summary>
		private void DeleteGroupingWriteUnit(AbstractFileReadWriter writer, string strUnitNo)
		{
			DataTable dataTable = Program.SettingData.KMInf.Tables["GROUPING"];
			int count = dataTable.Columns.Count;
			for (int i = 1; i < count + 1; i++)
			{
				string text = i.ToString("D2");
				string text2 = dataTable.Rows[0][text].ToString();
				if (!string.IsNullOrEmpty(text2))
				{
					string[] array = text2.Split(new char[]
					{
						','
					});
					StringBuilder stringBuilder = new StringBuilder();
					for (int j = 0; j < array.Length; j++)
					{
						// The prefix test (IndexOf == 0) catches both "05" and terminal forms such
						// as "05-2". Empty pieces are dropped as well.
						if (array[j].IndexOf(strUnitNo) != 0 && array[j] != string.Empty)
						{
							stringBuilder.Append(array[j]);
							stringBuilder.Append(',');
						}
					}
					if (stringBuilder.Length != 0)
					{
						stringBuilder.Remove(stringBuilder.Length - 1, 1);
					}
					writer.WriteAppoint("GROUPING", text, stringBuilder.ToString());
					dataTable.Rows[0][text] = stringBuilder.ToString();
				}
			}
		}

		/// <summary>
		/// Builds one list item per GUINo, using the first row by GUIPriority, for lineup rows
		/// whose Type is not empty. The list starts with a blank item.
		/// </summary>
		private KMListItem[] GetGuiUnitKindList()
		{
			List<KMListItem> list = new List<KMListItem>();
			string b = string.Empty;
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("No", typeof(string));
			dataTable.Columns.Add("GUINo", typeof(int));
			dataTable.Columns.Add("GUIPriority", typeof(int));
			dataTable.Columns.Add("GUIName", typeof(string));
			list.Add(new KMListItem(string.Empty, string.Empty));
			DataTable dataTable2 = Program.SettingData.KMSeries.KMLineUp.Tables["Data"].Copy();
			// GUINo is sorted through an added integer column, so "10" comes after "9" rather than
			// in string order.
			dataTable2.Columns.Add(EnvironmentSettingForm.KMSETUP_LINEUP_DATA_COL_INTGUINO, typeof(int), string.Format("Convert({0}, 'System.Int32')", "GUINo"));
			DataView dataView = new DataView(dataTable2);
			dataView.RowFilter = string.Format("{0} <> ''", "Type");
			dataView.Sort = string.Format("{0},{1}", EnvironmentSettingForm.KMSETUP_LINEUP_DATA_COL_INTGUINO, "GUIPriority");
			foreach (object obj in dataView)
			{
				DataRowView dataRowView = (DataRowView)obj;
				string text = dataRowView["GUINo"].ToString();
				if (!string.Equals(b, text))
				{
					list.Add(new KMListItem(dataRowView["GUIName"].ToString(), dataRowView["No"].ToString()));
					b = text;
				}
			}
			return list.ToArray();
		}

		private KMListItem[] GetUnitKindList()
		{
			DataSet kmSeries = Program.SettingData.KMSeries.KMLineUp;
			KMListItem[] array = new KMListItem[kmSeries.Tables["Data"].Rows.Count + 1];
			array[0] = new KMListItem("", "");
			int num = 1;
			foreach (object obj in kmSeries.Tables["Data"].Rows)
			{
				DataRow dataRow = (DataRow)obj;
				array[num] = new KMListItem(dataRow["Name"].ToString(), dataRow["No"].ToString());
				num++;
			}
			return array;
		}

		/// <summary>
		/// The first ETHERNET_NAME column is skipped. Only units with a name are listed, and both
		/// the text and the value are the column key.
		/// </summary>
		private KMListItem[] GetEtherUnitList()
		{
			DataSet kmnet = Program.SettingData.KMNet;
			KMListItem[] array = new KMListItem[1];
			array[0] = new KMListItem("", "");
			for (int i = 1; i < kmnet.Tables["ETHERNET_NAME"].Columns.Count; i++)
			{
				string text = kmnet.Tables["ETHERNET_NAME"].Rows[0][i].ToString();
				if (!string.IsNullOrEmpty(text))
				{
					string columnName = kmnet.Tables["ETHERNET_NAME"].Columns[i].ColumnName;
					Array.Resize<KMListItem>(ref array, array.Length + 1);
					array[array.Length - 1] = new KMListItem(columnName, columnName);
				}
			}
			return array;
		}

		private void SetGroupInformation(DataSet ds)
		{
			int count = ds.Tables["GROUP_NAME"].Columns.Count;
			this.kmGroupInfoList = new KMGroupInfomation[count + 1];
			this.pnlGroup.SuspendLayout();
			for (int i = 1; i <= count; i++)
			{
				KMGroupInfomation kmgroupInfomation = (KMGroupInfomation)this.pnlGroup.Controls[string.Format("kmgGroupInfo_{0:D2}", i)];
				kmgroupInfomation.GroupNo = i;
				kmgroupInfomation.DeleteFlg = false;
				kmgroupInfomation.GroupName = string.Empty;
				string text = string.Empty;
				// The cast to string needs the cell to hold a string; a DBNull value would throw.
				text = (string)ds.Tables["GROUP_NAME"].Rows[0][string.Format("{0:D2}", i)];
				if (text.Length != 0)
				{
					kmgroupInfomation.GroupName = text;
				}
				else
				{
					kmgroupInfomation.GroupName = string.Empty;
				}
				kmgroupInfomation.ValueChanged += this.kmGroupInfo_ValueChanged;
				this.kmGroupInfoList[i] = kmgroupInfomation;
			}
			this.pnlGroup.ResumeLayout();
		}

		/// <summary>
		/// Adds one grouping row for each named target unit that has a type with no terminals, or
		/// at least one effective CT terminal in use. The rows are stacked one under another in
		/// pnlGrouping.
		/// </summary>
		private void SetGroupingInformation(DataSet ds)
		{
			KMListItem[] groupList = this.GetGroupList();
			int count = ds.Tables["UNIT_NAME"].Columns.Count;
			int count2 = ds.Tables["GROUPING"].Columns.Count + 1;
			this.kmUnitGroupingList = new KMUnitGrouping[count + 1];
			DataTable dataTable = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
			this.pnlGrouping.SuspendLayout();
			this.pnlGrouping.AutoScrollPosition = new Point(0, 0);
			int num = 0;
			for (int i = 1; i <= count; i++)
			{
				bool flag = false;
				string text = "";
				string text2 = "";
				DataTable dataTable2 = new DataTable();
				DataView dataView = new DataView();
				string[] array = new string[1];
				string text3 = (string)ds.Tables["UNIT_NAME"].Rows[0][string.Format("{0:D2}", i)];
				if (text3.Length != 0)
				{
					text = (string)ds.Tables["OBJECT"].Rows[0][string.Format("{0:D2}", i)];
					if (text == "1")
					{
						DataRow[] array2 = dataTable.Select(string.Format("{0}='{1}'", "No", ds.Tables["UNIT_KIND"].Rows[0][string.Format("{0:D2}", i)]));
						text2 = array2[0]["Type"].ToString();
						if (text2 == "0")
						{
							flag = true;
							array[0] = "";
						}
						else
						{
							dataTable2 = AppCommon.GetTerminalList(i, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
							dataView = new DataView(dataTable2);
							dataView.RowFilter = string.Format("{0} = {1}", "Use", "1");
							if (dataView.Count > 0)
							{
								flag = true;
								int num2 = 0;
								array = new string[dataView.Count];
								foreach (object obj in dataView.ToTable().Rows)
								{
									DataRow dataRow = (DataRow)obj;
									// Terminal entries are written as "-No", so that together with
									// the unit number they match GROUPING entries such as "03-2".
									// A unit with no terminals uses "" and matches a bare "03".
									array[num2] = "-" + dataRow["No"].ToString();
									num2++;
								}
							}
						}
					}
				}
				if (flag)
				{
					int num2 = 0;
					string[] array3 = new string[array.Length];
					for (int j = 1; j < count2; j++)
					{
						string text4 = ds.Tables["GROUPING"].Rows[0][j.ToString("00")].ToString();
						string[] array4 = text4.Split(new char[]
						{
							','
						});
						for (int k = 0; k < array.Length; k++)
						{
							string text5 = i.ToString("00");
							text5 += array[k];
							for (int l = 0; l < array4.Length; l++)
							{
								if (text5 == array4[l])
								{
									array3[k] = ds.Tables["GROUPING"].Columns[j.ToString("00")].ToString();
									num2++;
								}
							}
						}
						// The scan over the groups stops early once as many matches as entries
						// have been found.
						if (num2 >= array.Length)
						{
							break;
						}
					}
					// array3 lines up with the terminal list. Each slot holds the key of the group
					// that contains that terminal, or is left empty, and the slots are joined with
					// commas.
					string text6 = "";
					for (int m = 0; m < array3.Length; m++)
					{
						if (m != 0)
						{
							text6 += ",";
						}
						text6 += array3[m];
					}
					KMUnitGrouping kmunitGrouping = new KMUnitGrouping(i, text3, text2, ref dataView, groupList, text6);
					kmunitGrouping.ValueChanged += this.kmGrouping_ValueChanged;
					this.pnlGrouping.Controls.Add(kmunitGrouping);
					if (num == 0)
					{
						this.kmUnitGroupingList = null;
						this.kmUnitGroupingList = new KMUnitGrouping[1];
						kmunitGrouping.Top = 1;
						kmunitGrouping.Left = 1;
					}
					else
					{
						Array.Resize<KMUnitGrouping>(ref this.kmUnitGroupingList, num + 1);
						// Each row overlaps the one above by 1 pixel so the borders are shared.
						kmunitGrouping.Top = this.kmUnitGroupingList[num - 1].Top + this.kmUnitGroupingList[num - 1].Height - 1;
						kmunitGrouping.Left = 1;
					}
					this.kmUnitGroupingList[num] = kmunitGrouping;
					num++;
				}
			}
			base.ControlMouseWheelEventsSetting(this.pnlGrouping);
			this.pnlGrouping.ResumeLayout();
		}

		private bool EntryCk_Group()
		{
			bool result = false;
			for (int i = 1; i < this.kmGroupInfoList.Length; i++)
			{
				if (this.kmGroupInfoList[i].GroupName.Length != 0 && StringUtility.GetByteLength(this.kmGroupInfoList[i].GroupName) > 20)
				{
					this.DispMsg("MEB30004", new string[]
					{
						i.ToString("00")
					});
					this.kmGroupInfoList[i].SetForcus_GroupName();
					return result;
				}
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Rebuilds GROUPING from the grouping rows. For each group, it collects "UU" or "UU-T" for
		/// every row entry that selects the group, where GroupNo and TerminalNo are parallel comma
		/// lists.
		/// </summary>
		private void WriteGroup()
		{
			string text = string.Empty;
			FileController instance = FileController.GetInstance(1);
			AbstractFileReadWriter configFileInstance = instance.GetConfigFileInstance(FileController.ConfigKind.KMInf);
			try
			{
				for (int i = 1; i < this.kmGroupInfoList.Length; i++)
				{
					// A group that is deleted or has no name loses both its name and its members.
					if (this.kmGroupInfoList[i].DeleteFlg || this.kmGroupInfoList[i].GroupName == string.Empty)
					{
						configFileInstance.WriteAppoint("GROUP_NAME", i.ToString("00"), string.Empty);
						configFileInstance.WriteAppoint("GROUPING", i.ToString("00"), string.Empty);
					}
					else
					{
						text = this.kmGroupInfoList[i].GroupName;
						configFileInstance.WriteAppoint("GROUP_NAME", i.ToString("00"), text);
						string value = string.Empty;
						string value2 = string.Empty;
						for (int j = 0; j < this.kmUnitGroupingList.Length; j++)
						{
							if (this.kmUnitGroupingList[j] != null)
							{
								string groupNo = this.kmUnitGroupingList[j].GroupNo;
								string[] array = groupNo.Split(new char[]
								{
									','
								});
								string terminalNo = this.kmUnitGroupingList[j].TerminalNo;
								string[] array2 = terminalNo.Split(new char[]
								{
									','
								});
								for (int k = 0; k < array.Length; k++)
								{
									if (i.ToString("00") == array[k])
									{
										value2 = this.kmUnitGroupingList[j].UnitNo.ToString("00");
										if (array2[k].Length != 0)
										{
											value2 = value2 + "-" + array2[k];
										}
										if (value.Length != 0)
										{
											value = value + "," + value2;
										}
										else
										{
											value = value2;
										}
									}
								}
							}
						}
						configFileInstance.WriteAppoint("GROUPING", i.ToString("00"), value);
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Lists the keys of the groups that have names, after a blank first item. Only non-empty
		/// GROUP_NAME columns are included.
		/// </summary>
		private KMListItem[] GetGroupList()
		{
			KMListItem[] array = new KMListItem[1];
			array[0] = new KMListItem("", "");
			DataSet kmInf = Program.SettingData.KMInf;
			for (int i = 0; i < kmInf.Tables["GROUP_NAME"].Columns.Count; i++)
			{
				string text = kmInf.Tables["GROUP_NAME"].Rows[0][i].ToString();
				if (text.Length != 0)
				{
					string columnName = kmInf.Tables["GROUP_NAME"].Columns[i].ColumnName;
					Array.Resize<KMListItem>(ref array, array.Length + 1);
					array[array.Length - 1] = new KMListItem(columnName, columnName);
				}
			}
			return array;
		}

		/// <summary>
		/// Creates one status display per UNIT_KIND column, with units numbered from 1. Units that
		/// are set take their colour from the lineup row at the index given by UNIT_KIND, and only
		/// those units respond to a double-click.
		/// </summary>
		private void SetCommStateInformation(DataSet ds)
		{
			int count = ds.Tables["UNIT_KIND"].Columns.Count;
			DataTable dataTable = ds.Tables["UNIT_KIND"];
			DataSet kmSeries = Program.SettingData.KMSeries.KMLineUp;
			DataTable dataTable2 = kmSeries.Tables["Data"];
			string[] array = new string[dataTable2.Rows.Count];
			ColorConverter colorConverter = new ColorConverter();
			this.kmComStateList = new KMComStateDisplay[count];
			int num = 0;
			for (int i = 0; i < dataTable2.Rows.Count; i++)
			{
				array[i] = dataTable2.Rows[i]["DispColor"].ToString();
			}
			for (int j = 0; j < count; j++)
			{
				KMComStateDisplay kmcomStateDisplay = new KMComStateDisplay();
				kmcomStateDisplay.UnitNo = j + 1;
				if (dataTable.Rows[0][j].ToString().Length != 0)
				{
					// UNIT_KIND is used directly as a row index into Data, so it must fall within
					// the number of rows in Data.
					num = int.Parse(dataTable.Rows[0][j].ToString());
					kmcomStateDisplay.ModelColor = (Color)colorConverter.ConvertFromString(array[num]);
					kmcomStateDisplay.DoubleClick += this.kmComStateInfo_DoubleClick;
				}
				else
				{
					kmcomStateDisplay.ModelColor = (Color)colorConverter.ConvertFromString(EnvironmentSettingForm.DEF_COLOR_BACKGROUND);
					kmcomStateDisplay.State = KMComStateDisplay.ComState.NoSet;
				}
				kmcomStateDisplay.TabStop = false;
				this.pnlMainFrame.Controls.Add(kmcomStateDisplay);
				this.kmComStateList[j] = kmcomStateDisplay;
			}
			this.btnTestStart.Enabled = true;
		}
	}
}
