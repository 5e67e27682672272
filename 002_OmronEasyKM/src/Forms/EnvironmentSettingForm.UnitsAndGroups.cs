/*
 * Fills the unit, group, grouping and communication-state panels of EnvironmentSettingForm from
 * setting data sets, checks the user's entries, and writes them back through
 * AbstractFileReadWriter.WriteAppoint. Each write passes a section, a key and a value. Most tables
 * are read from row 0, with one column per unit or group named by its number in two digits. The
 * unit and group control arrays are filled by SetUnitInformation, SetGroupInformation and
 * SetGroupingInformation, and they must run first because the EntryCk and Write methods read those
 * arrays. WriteUnit, UpdateRelatedKMINF and DeleteGroupingWriteUnit work together: changing or
 * clearing a unit resets its terminal-related entries and removes its members from every group.
 */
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
		/// Saves the network, alert and measure-mode choices to the KMNet config. Only the serial
		/// keys or only the Ethernet keys are written, depending on the network type, and the other
		/// set is not touched here.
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
				// Network type value "0" selects the RS232C branch. Any other value takes the
				// Ethernet branch.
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
					// Key "00" holds the PC-side address chosen in the combo box, and its port is
					// written as empty. Units in kmEtherInfoList are written from index 1 under
					// keys "01", "02" and so on.
					configFileInstance.WriteAppoint("ETHERNET_IP", "00", this.cmbPCSideIP.KMSelectedValue.ToString());
					configFileInstance.WriteAppoint("ETHERNET_PORT", "00", string.Empty);
					for (int i = 1; i < this.kmEtherInfoList.Length; i++)
					{
						int parsedNumber = 0;
						string etherName = this.kmEtherInfoList[i].EtherName;
						string ipAddress;
						string portNo;
						parsedNumber = 0;
						// Each octet is round-tripped through int, so "010" is written as "10". If
						// any one of the four fails to parse, the whole address is written as
						// empty.
						if (int.TryParse(this.kmEtherInfoList[i].IPOctet1, out parsedNumber))
						{
							string ipOctet1 = parsedNumber.ToString();
							parsedNumber = 0;
							if (int.TryParse(this.kmEtherInfoList[i].IPOctet2, out parsedNumber))
							{
								string ipOctet2 = parsedNumber.ToString();
								parsedNumber = 0;
								if (int.TryParse(this.kmEtherInfoList[i].IPOctet3, out parsedNumber))
								{
									string ipOctet3 = parsedNumber.ToString();
									parsedNumber = 0;
									if (int.TryParse(this.kmEtherInfoList[i].IPOctet4, out parsedNumber))
									{
										string ipOctet4 = parsedNumber.ToString();
										ipAddress = ipOctet1 + "." + ipOctet2 + "." + ipOctet3 + "." + ipOctet4;
									}
									else
									{
										ipAddress = string.Empty;
									}
								}
								else
								{
									ipAddress = string.Empty;
								}
							}
							else
							{
								ipAddress = string.Empty;
							}
						}
						else
						{
							ipAddress = string.Empty;
						}
						parsedNumber = 0;
						// The port gets the same round-trip: "08080" becomes "8080", and text that
						// does not parse becomes empty.
						if (int.TryParse(this.kmEtherInfoList[i].PortNo, out parsedNumber))
						{
							portNo = parsedNumber.ToString();
						}
						else
						{
							portNo = string.Empty;
						}
						// The key is the list index in two digits. For example, i = 3 writes name,
						// IP and port under "03" in the three ETHERNET sections.
						configFileInstance.WriteAppoint("ETHERNET_NAME", string.Format("{0:D2}", i), etherName);
						configFileInstance.WriteAppoint("ETHERNET_IP", string.Format("{0:D2}", i), ipAddress);
						configFileInstance.WriteAppoint("ETHERNET_PORT", string.Format("{0:D2}", i), portNo);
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

		private string[] GetIpaddressList()
		{
			string[] ipAddressList = new string[1];
			string hostName = Dns.GetHostName();
			IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
			ipAddressList[0] = "";
			for (int i = 0; i < hostEntry.AddressList.Length; i++)
			{
				int colonIndex = hostEntry.AddressList[i].ToString().IndexOf(":");
				if (colonIndex == -1)
				{
					Array.Resize<string>(ref ipAddressList, ipAddressList.Length + 1);
					ipAddressList[ipAddressList.Length - 1] = hostEntry.AddressList[i].ToString();
				}
			}
			return ipAddressList;
		}

		/// <summary>
		/// Binds the existing unit controls to the KMInf-style data set, one per UNIT_NAME column,
		/// and counts the unused slots. The list is sized one larger and filled from index 1, so
		/// index 0 stays null and every later loop starts at 1.
		/// </summary>
		private void SetUnitInformation(DataSet ds)
		{
			int freeUnitCount = 0;
			int unitCount = ds.Tables["UNIT_NAME"].Columns.Count;
			this.kmUnitInfoList = new KMUnitInfomation[unitCount + 1];
			this.pnlUnitLeft.SuspendLayout();
			this.pnlUnitRight.SuspendLayout();
			for (int i = 1; i <= unitCount; i++)
			{
				// The control name comes from KMUNITCONTROL_NAME with the two-digit unit number.
				// Units up to RETURN_UNIT sit in the left panel and the rest in the right panel.
				string key = string.Format(EnvironmentSettingForm.KMUNITCONTROL_NAME, i.ToString("D2"));
				string unitColumn = i.ToString("D2");
				KMUnitInfomation kmunitInfomation;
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
				string unitName = ds.Tables["UNIT_NAME"].Rows[0][unitColumn].ToString();
				string targetFlag = ds.Tables["OBJECT"].Rows[0][unitColumn].ToString();
				string guiUnitKind = ds.Tables["GUI_UNIT_KIND"].Rows[0][unitColumn].ToString();
				string unitEthernetNo = ds.Tables["UNIT_ETHERNET_NO"].Rows[0][unitColumn].ToString();
				// A slot with an empty GUI_UNIT_KIND counts as free, and its name, target and type
				// are not loaded. freeUnitCount ends up in lblUnitRestValue.
				if (!string.IsNullOrEmpty(guiUnitKind))
				{
					kmunitInfomation.UnitName = unitName;
					if (string.Equals(targetFlag, "1"))
					{
						kmunitInfomation.TargetFlg = true;
					}
					else
					{
						kmunitInfomation.TargetFlg = false;
					}
					kmunitInfomation.MachineType = guiUnitKind;
					kmunitInfomation.EtherUnit = unitEthernetNo;
				}
				else
				{
					freeUnitCount++;
				}
				// EditFlg is cleared after all values are assigned, so the loaded state counts as
				// unedited. The handler is attached only after the fields are filled. WriteUnit
				// saves only units whose EditFlg is set.
				kmunitInfomation.EditFlg = false;
				kmunitInfomation.ValueChanged += this.kmUnitInfo_ValueChanged;
				this.kmUnitInfoList[i] = kmunitInfomation;
			}
			this.lblUnitRestValue.Text = freeUnitCount.ToString();
			this.pnlUnitLeft.ResumeLayout();
			this.pnlUnitRight.ResumeLayout();
		}

		/// <summary>
		/// Checks each unit that is not marked for deletion. It returns false at the first problem,
		/// after showing a message with the unit number in two digits and focusing the field
		/// concerned. It returns true when every unit passes.
		/// </summary>
		private bool EntryCk_Unit()
		{
			bool result = false;
			string unitName = string.Empty;
			string targetFlag = string.Empty;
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
					targetFlag = "1";
				}
				else
				{
					targetFlag = "0";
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
					// Cases in order: a type with no name gives MEB20004, a name with no type
					// gives MEB20005, and no name and no type but a target flag or Ethernet unit
					// gives MEB20006.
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
						if (unitName.Length == 0 && machineType.Length == 0 && (targetFlag == "1" || etherUnit.Length != 0))
						{
							this.DispMsg("MEB20006", new string[]
							{
								i.ToString("00")
							});
							this.kmUnitInfoList[i].SetForcus_UnitName();
							return result;
						}
						// The 20 limit is measured in bytes by StringUtility.GetByteLength, not in
						// characters.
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
		/// Writes back only the edited units to the KMInf config, keyed by each control's UnitNo in
		/// two digits. A unit is treated as cleared when it is marked for deletion or when its
		/// name, target flag, type and Ethernet unit are all empty.
		/// </summary>
		private void WriteUnit()
		{
			FileController instance = FileController.GetInstance(1);
			AbstractFileReadWriter configFileInstance = instance.GetConfigFileInstance(FileController.ConfigKind.KMInf);
			try
			{
				DataSet kmInf = Program.SettingData.KMInf;
				DataTable dt = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
				// Comparisons read from a copy taken before the loop. This way they see the values
				// as they were when saving began, even though DeleteGroupingWriteUnit edits the
				// live GROUPING table during the loop.
				DataSet kmInfSnapshot = kmInf.Copy();
				DataView lineUpView = new DataView();
				for (int i = 1; i < this.kmUnitInfoList.Length; i++)
				{
					KMUnitInfomation kmunitInfomation = this.kmUnitInfoList[i];
					if (kmunitInfomation.EditFlg)
					{
						string unitKey = kmunitInfomation.UnitNo.ToString("D2");
						if (kmunitInfomation.DeleteFlg || (!kmunitInfomation.DeleteFlg && string.IsNullOrEmpty(kmunitInfomation.UnitName) && !kmunitInfomation.TargetFlg && string.IsNullOrEmpty(kmunitInfomation.MachineType) && string.IsNullOrEmpty(kmunitInfomation.EtherUnit)))
						{
							configFileInstance.WriteAppoint("UNIT_NAME", unitKey, string.Empty);
							kmunitInfomation.UnitName = string.Empty;
							configFileInstance.WriteAppoint("OBJECT", unitKey, "0");
							kmunitInfomation.TargetFlg = false;
							configFileInstance.WriteAppoint("UNIT_KIND", unitKey, string.Empty);
							configFileInstance.WriteAppoint("GUI_UNIT_KIND", unitKey, string.Empty);
							kmunitInfomation.MachineType = string.Empty;
							configFileInstance.WriteAppoint("UNIT_ETHERNET_NO", unitKey, string.Empty);
							kmunitInfomation.EtherUnit = string.Empty;
							// The Delete path of UpdateRelatedKMINF never reads the view, so the
							// empty DataView passed here is not used.
							this.UpdateRelatedKMINF(configFileInstance, kmunitInfomation, lineUpView, EnvironmentSettingForm.UnitUpdateKind.Delete);
							this.DeleteGroupingWriteUnit(configFileInstance, unitKey);
							// DeleteFlg is cleared only after the keys are written, and EditFlg is
							// cleared further down, so the control returns to an unedited state.
							kmunitInfomation.DeleteFlg = false;
						}
						else
						{
							configFileInstance.WriteAppoint("UNIT_NAME", unitKey, kmunitInfomation.UnitName);
							if (kmunitInfomation.TargetFlg)
							{
								configFileInstance.WriteAppoint("OBJECT", unitKey, "1");
							}
							else
							{
								configFileInstance.WriteAppoint("OBJECT", unitKey, "0");
								// A unit that is no longer a target is removed from all groupings.
								// Its other settings are kept.
								this.DeleteGroupingWriteUnit(configFileInstance, unitKey);
							}
							// The kind is rewritten only when the chosen type differs from the
							// saved UNIT_KIND and its lineup GUINo also differs from the saved
							// GUI_UNIT_KIND. If only UNIT_KIND differs while GUINo stays the same,
							// neither kind key is written.
							if (!string.Equals(kmInfSnapshot.Tables["UNIT_KIND"].Rows[0][unitKey].ToString(), kmunitInfomation.MachineType))
							{
								lineUpView = new DataView(dt);
								lineUpView.RowFilter = string.Format("{0} = '{1}'", "No", kmunitInfomation.MachineType);
								// lineUpView[0] assumes the lineup Data table has a row whose No
								// equals the chosen type.
								if (!string.Equals(kmInfSnapshot.Tables["GUI_UNIT_KIND"].Rows[0][unitKey].ToString(), lineUpView[0]["GUINo"].ToString()))
								{
									configFileInstance.WriteAppoint("UNIT_KIND", unitKey, kmunitInfomation.MachineType);
									string guiUnitKind = lineUpView[0]["GUINo"].ToString();
									configFileInstance.WriteAppoint("GUI_UNIT_KIND", unitKey, guiUnitKind);
									// Changing the kind resets the unit's terminal-related keys to
									// the layout of the new model and drops the unit from every
									// group.
									this.UpdateRelatedKMINF(configFileInstance, kmunitInfomation, lineUpView, EnvironmentSettingForm.UnitUpdateKind.Change);
									this.DeleteGroupingWriteUnit(configFileInstance, unitKey);
								}
							}
							configFileInstance.WriteAppoint("UNIT_ETHERNET_NO", unitKey, kmunitInfomation.EtherUnit);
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
		/// Rewrites the per-unit keys that depend on the model's terminals. For Change, the keys
		/// are sized to the new model's terminal rows. For Delete, they are emptied and
		/// COMMUNICATION_NEED is set to "0".
		/// </summary>
		private void UpdateRelatedKMINF(AbstractFileReadWriter writer, KMUnitInfomation unit, DataView dvLineUp, EnvironmentSettingForm.UnitUpdateKind updateKind)
		{
			string unitKey = unit.UnitNo.ToString("D2");
			string blankTerminalEntries = string.Empty;
			string terminalUse = string.Empty;
			StringBuilder blankTerminalEntriesBuilder = new StringBuilder();
			StringBuilder terminalUseBuilder = new StringBuilder();
			string communicationNeed = string.Empty;
			string lineUpType = string.Empty;
			string applicablePhaseWire = string.Empty;
			switch (updateKind)
			{
			case EnvironmentSettingForm.UnitUpdateKind.Change:
			{
				lineUpType = dvLineUp[0]["Type"].ToString();
				// A lineup Type of "0" leaves every terminal string and the phase-wire value
				// empty. Any other type builds them from the TerminalInfo rows whose Data_Id
				// equals the unit's type.
				if (!string.Equals(lineUpType, "0"))
				{
					DataView terminalView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
					DataView system0TerminalView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
					DataView system1TerminalView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
					terminalView.RowFilter = string.Format("{0} = '{1}'", "Data_Id", unit.MachineType);
					system0TerminalView.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[]
					{
						"Data_Id",
						unit.MachineType,
						"System",
						"0"
					});
					system1TerminalView.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[]
					{
						"Data_Id",
						unit.MachineType,
						"System",
						"1"
					});
					// Phase wire rules: with no System 0 rows the value is empty, with System 0
					// rows but no System 1 rows it is "2", and with both it is
					// DEFULT_DOUBLE_APPLICABLE_PHASE_WIRE.
					if (system0TerminalView.Count == 0)
					{
						applicablePhaseWire = string.Empty;
					}
					else if (system1TerminalView.Count == 0)
					{
						applicablePhaseWire = "2";
					}
					else
					{
						applicablePhaseWire = EnvironmentSettingForm.DEFULT_DOUBLE_APPLICABLE_PHASE_WIRE;
					}
					// For n terminals the loop builds n commas and n "0," pairs, and the last
					// character of each is then removed. For n = 3 this gives ",," (three empty
					// fields) and "0,0,0".
					int terminalCount = terminalView.Count;
					for (int i = 0; i < terminalCount; i++)
					{
						blankTerminalEntriesBuilder.Append(',');
						terminalUseBuilder.Append("0");
						terminalUseBuilder.Append(',');
					}
					// At least one terminal row must match, because with zero rows these Remove
					// calls get a start index of -1 and throw ArgumentOutOfRangeException.
					blankTerminalEntriesBuilder.Remove(blankTerminalEntriesBuilder.Length - 1, 1);
					terminalUseBuilder.Remove(terminalUseBuilder.Length - 1, 1);
					blankTerminalEntries = blankTerminalEntriesBuilder.ToString();
					terminalUse = terminalUseBuilder.ToString();
				}
				// COMMUNICATION_NEED is "1" after any kind change, including a change to a Type
				// "0" model.
				communicationNeed = "1";
				break;
			}
			case EnvironmentSettingForm.UnitUpdateKind.Delete:
				blankTerminalEntries = string.Empty;
				communicationNeed = "0";
				break;
			}
			writer.WriteAppoint("COMMUNICATION_NEED", unitKey, communicationNeed);
			writer.WriteAppoint("TERMINAL_NAME", unitKey, blankTerminalEntries);
			writer.WriteAppoint("TERMINAL_USE", unitKey, terminalUse);
			writer.WriteAppoint("APPLICABLE_PHASE_WIRE", unitKey, applicablePhaseWire);
			// Several keys take the same list of empty, comma-separated fields, so each of them
			// has one slot per terminal. Conversion-value and unit keys are emptied outright, and
			// REG_FILE_RECREATE_NEED is always reset to "0".
			writer.WriteAppoint("SHORT_JUDGE_VALUE", unitKey, blankTerminalEntries);
			writer.WriteAppoint("TARGET", unitKey, blankTerminalEntries);
			writer.WriteAppoint("CONVVAL1_NAME", unitKey, blankTerminalEntries);
			writer.WriteAppoint("CONVVAL2_NAME", unitKey, string.Empty);
			writer.WriteAppoint("CONVVAL_TOTAL_NAME", unitKey, string.Empty);
			writer.WriteAppoint("CHARGEVAL_UNIT", unitKey, string.Empty);
			writer.WriteAppoint("CONVVAL1_UNIT", unitKey, string.Empty);
			writer.WriteAppoint("CONVVAL2_UNIT", unitKey, string.Empty);
			writer.WriteAppoint("TEMPERATURE_UNIT", unitKey, string.Empty);
			writer.WriteAppoint("REG_FILE_RECREATE_NEED", unitKey, "0");
			writer.WriteAppoint("UNIT_REGULAR", unitKey, blankTerminalEntries);
			writer.WriteAppoint("UNIT_MINUTE", unitKey, blankTerminalEntries);
			writer.WriteAppoint("UNIT_HOUR", unitKey, blankTerminalEntries);
			writer.WriteAppoint("UNIT_DAY", unitKey, blankTerminalEntries);
		}

		/// <summary>
		/// Removes every grouping entry that begins with the unit key. It writes each non-empty
		/// group back to the config and also updates the in-memory GROUPING table. The group
		/// columns are read as "01" to the column count.
		/// </summary>
		private void DeleteGroupingWriteUnit(AbstractFileReadWriter writer, string strUnitNo)
		{
			DataTable groupingTable = Program.SettingData.KMInf.Tables["GROUPING"];
			int groupCount = groupingTable.Columns.Count;
			for (int i = 1; i < groupCount + 1; i++)
			{
				string groupKey = i.ToString("D2");
				string groupingValue = groupingTable.Rows[0][groupKey].ToString();
				if (!string.IsNullOrEmpty(groupingValue))
				{
					string[] groupingEntries = groupingValue.Split(new char[]
					{
						','
					});
					StringBuilder keptEntries = new StringBuilder();
					for (int j = 0; j < groupingEntries.Length; j++)
					{
						// An entry is dropped when it starts with the key, and empty entries are
						// dropped too. With key "03", "01-2,03-1,03-2,12-03" becomes "01-2,12-03",
						// because "12-03" holds "03" at position 3 and not at the start.
						if (groupingEntries[j].IndexOf(strUnitNo) != 0 && groupingEntries[j] != string.Empty)
						{
							keptEntries.Append(groupingEntries[j]);
							keptEntries.Append(',');
						}
					}
					// If every entry was removed, the group is written as an empty string rather
					// than left unchanged.
					if (keptEntries.Length != 0)
					{
						keptEntries.Remove(keptEntries.Length - 1, 1);
					}
					writer.WriteAppoint("GROUPING", groupKey, keptEntries.ToString());
					groupingTable.Rows[0][groupKey] = keptEntries.ToString();
				}
			}
		}

		/// <summary>
		/// Builds the type list with a blank first item and one item for each distinct GUINo. The
		/// item comes from the first row of that GUINo in sort order, using its GUIName and its No.
		/// </summary>
		private KMListItem[] GetGuiUnitKindList()
		{
			List<KMListItem> listItems = new List<KMListItem>();
			string previousGuiNo = string.Empty;
			DataTable guiUnitKindTable = new DataTable();
			guiUnitKindTable.Columns.Add("No", typeof(string));
			guiUnitKindTable.Columns.Add("GUINo", typeof(int));
			guiUnitKindTable.Columns.Add("GUIPriority", typeof(int));
			guiUnitKindTable.Columns.Add("GUIName", typeof(string));
			listItems.Add(new KMListItem(string.Empty, string.Empty));
			DataTable lineUpDataCopy = Program.SettingData.KMSeries.KMLineUp.Tables["Data"].Copy();
			// The computed int column lets the sort be numeric: as text, "10" would sort before
			// "2". Working on a copy keeps the added column out of the shared lineup table.
			lineUpDataCopy.Columns.Add(EnvironmentSettingForm.KMSETUP_LINEUP_DATA_COL_INTGUINO, typeof(int), string.Format("Convert({0}, 'System.Int32')", "GUINo"));
			DataView lineUpView = new DataView(lineUpDataCopy);
			// Rows with an empty Type are left out of the list.
			lineUpView.RowFilter = string.Format("{0} <> ''", "Type");
			lineUpView.Sort = string.Format("{0},{1}", EnvironmentSettingForm.KMSETUP_LINEUP_DATA_COL_INTGUINO, "GUIPriority");
			foreach (object lineUpItem in lineUpView)
			{
				DataRowView lineUpRow = (DataRowView)lineUpItem;
				string guiNo = lineUpRow["GUINo"].ToString();
				// Equal GUINo values are next to each other after the sort, so comparing with the
				// previous one keeps only the lowest GUIPriority of each. For example, rows (No 5,
				// GUINo 2, priority 1), (No 7, GUINo 2, priority 0) and (No 3, GUINo 10) give a
				// blank item, then No 7, then No 3.
				if (!string.Equals(previousGuiNo, guiNo))
				{
					listItems.Add(new KMListItem(lineUpRow["GUIName"].ToString(), lineUpRow["No"].ToString()));
					previousGuiNo = guiNo;
				}
			}
			return listItems.ToArray();
		}

		/// <summary>
		/// Gives a blank item at index 0 and then one item per lineup Data row, in table order,
		/// built from Name and No. The array is therefore the row count plus one.
		/// </summary>
		private KMListItem[] GetUnitKindList()
		{
			DataSet kmSeries = Program.SettingData.KMSeries.KMLineUp;
			KMListItem[] unitKindItems = new KMListItem[kmSeries.Tables["Data"].Rows.Count + 1];
			unitKindItems[0] = new KMListItem("", "");
			int itemIndex = 1;
			foreach (object lineUpItem in kmSeries.Tables["Data"].Rows)
			{
				DataRow lineUpRow = (DataRow)lineUpItem;
				unitKindItems[itemIndex] = new KMListItem(lineUpRow["Name"].ToString(), lineUpRow["No"].ToString());
				itemIndex++;
			}
			return unitKindItems;
		}

		/// <summary>
		/// Lists a blank item plus every ETHERNET_NAME column with a non-empty name. The first
		/// column, at index 0, is skipped, and each item's text and value are both the column name.
		/// </summary>
		private KMListItem[] GetEtherUnitList()
		{
			DataSet kmnet = Program.SettingData.KMNet;
			KMListItem[] etherUnitItems = new KMListItem[1];
			etherUnitItems[0] = new KMListItem("", "");
			for (int i = 1; i < kmnet.Tables["ETHERNET_NAME"].Columns.Count; i++)
			{
				string etherUnitName = kmnet.Tables["ETHERNET_NAME"].Rows[0][i].ToString();
				if (!string.IsNullOrEmpty(etherUnitName))
				{
					string columnName = kmnet.Tables["ETHERNET_NAME"].Columns[i].ColumnName;
					Array.Resize<KMListItem>(ref etherUnitItems, etherUnitItems.Length + 1);
					etherUnitItems[etherUnitItems.Length - 1] = new KMListItem(columnName, columnName);
				}
			}
			return etherUnitItems;
		}

		/// <summary>
		/// Binds the group controls named "kmgGroupInfo_NN" to the GROUP_NAME columns. The list is
		/// one-based like the unit list, with index 0 left null. The ValueChanged handler is
		/// attached after the name is set.
		/// </summary>
		private void SetGroupInformation(DataSet ds)
		{
			int groupCount = ds.Tables["GROUP_NAME"].Columns.Count;
			this.kmGroupInfoList = new KMGroupInfomation[groupCount + 1];
			this.pnlGroup.SuspendLayout();
			for (int i = 1; i <= groupCount; i++)
			{
				KMGroupInfomation kmgroupInfomation = (KMGroupInfomation)this.pnlGroup.Controls[string.Format("kmgGroupInfo_{0:D2}", i)];
				kmgroupInfomation.GroupNo = i;
				kmgroupInfomation.DeleteFlg = false;
				kmgroupInfomation.GroupName = string.Empty;
				string groupName = string.Empty;
				groupName = (string)ds.Tables["GROUP_NAME"].Rows[0][string.Format("{0:D2}", i)];
				if (groupName.Length != 0)
				{
					kmgroupInfomation.GroupName = groupName;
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
		/// Creates one grouping row control for each unit that has a name and OBJECT "1". For a
		/// Type "0" model this is one row for the whole unit. For other models it is one row per
		/// effective CT terminal whose Use is 1, and units with none are skipped. Each row is
		/// stacked under the previous one in pnlGrouping.
		/// </summary>
		private void SetGroupingInformation(DataSet ds)
		{
			KMListItem[] groupList = this.GetGroupList();
			int unitCount = ds.Tables["UNIT_NAME"].Columns.Count;
			int groupingColumnEnd = ds.Tables["GROUPING"].Columns.Count + 1;
			this.kmUnitGroupingList = new KMUnitGrouping[unitCount + 1];
			DataTable lineUpData = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
			this.pnlGrouping.SuspendLayout();
			// Scrolling back to the origin before placing rows makes their Top values line up with
			// the unscrolled panel.
			this.pnlGrouping.AutoScrollPosition = new Point(0, 0);
			int groupingRowCount = 0;
			for (int i = 1; i <= unitCount; i++)
			{
				bool addGroupingRow = false;
				string targetFlag = "";
				string lineUpType = "";
				DataTable terminalTable = new DataTable();
				DataView usedTerminalView = new DataView();
				string[] terminalSuffixes = new string[1];
				string unitName = (string)ds.Tables["UNIT_NAME"].Rows[0][string.Format("{0:D2}", i)];
				if (unitName.Length != 0)
				{
					targetFlag = (string)ds.Tables["OBJECT"].Rows[0][string.Format("{0:D2}", i)];
					if (targetFlag == "1")
					{
						// The UNIT_KIND value must match a lineup No, because the code reads the
						// first row found.
						DataRow[] lineUpRows = lineUpData.Select(string.Format("{0}='{1}'", "No", ds.Tables["UNIT_KIND"].Rows[0][string.Format("{0:D2}", i)]));
						lineUpType = lineUpRows[0]["Type"].ToString();
						if (lineUpType == "0")
						{
							// A single empty suffix stands for the whole unit, so its grouping
							// entry is just the two-digit unit number, such as "03".
							addGroupingRow = true;
							terminalSuffixes[0] = "";
						}
						else
						{
							terminalTable = AppCommon.GetTerminalList(i, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
							usedTerminalView = new DataView(terminalTable);
							usedTerminalView.RowFilter = string.Format("{0} = {1}", "Use", "1");
							if (usedTerminalView.Count > 0)
							{
								addGroupingRow = true;
								int suffixIndex = 0;
								terminalSuffixes = new string[usedTerminalView.Count];
								foreach (object terminalItem in usedTerminalView.ToTable().Rows)
								{
									DataRow terminalRow = (DataRow)terminalItem;
									// Each terminal's suffix is "-" plus its No. Terminals 1 and 2
									// of unit 3 are matched against grouping entries "03-1" and
									// "03-2".
									terminalSuffixes[suffixIndex] = "-" + terminalRow["No"].ToString();
									suffixIndex++;
								}
							}
						}
					}
				}
				if (addGroupingRow)
				{
					int matchCount = 0;
					string[] terminalGroupKeys = new string[terminalSuffixes.Length];
					// Group columns "01" to the column count are scanned, and the scan stops once
					// the number of matches reaches the number of terminals. For example, GROUPING
					// 01 = "03-1,05" and 02 = "03-2" give keys ["01","02"] and so groupNos
					// "01,02".
					for (int j = 1; j < groupingColumnEnd; j++)
					{
						string groupingValue = ds.Tables["GROUPING"].Rows[0][j.ToString("00")].ToString();
						string[] groupingEntries = groupingValue.Split(new char[]
						{
							','
						});
						for (int k = 0; k < terminalSuffixes.Length; k++)
						{
							string unitTerminalEntry = i.ToString("00");
							unitTerminalEntry += terminalSuffixes[k];
							for (int l = 0; l < groupingEntries.Length; l++)
							{
								if (unitTerminalEntry == groupingEntries[l])
								{
									terminalGroupKeys[k] = ds.Tables["GROUPING"].Columns[j.ToString("00")].ToString();
									matchCount++;
								}
							}
						}
						if (matchCount >= terminalSuffixes.Length)
						{
							break;
						}
					}
					// terminalGroupKeys lines up with the terminal list. Each slot holds the key of the group
					// that contains that terminal, or is left empty, and the slots are joined with
					// commas.
					string groupNos = "";
					for (int m = 0; m < terminalGroupKeys.Length; m++)
					{
						if (m != 0)
						{
							groupNos += ",";
						}
						groupNos += terminalGroupKeys[m];
					}
					KMUnitGrouping kmunitGrouping = new KMUnitGrouping(i, unitName, lineUpType, ref usedTerminalView, groupList, groupNos);
					kmunitGrouping.ValueChanged += this.kmGrouping_ValueChanged;
					this.pnlGrouping.Controls.Add(kmunitGrouping);
					// The list sized in advance is replaced by a one-element array on the first
					// row and then grows by one for each row, so it ends with exactly one entry
					// per row from index 0. If no row is added, it keeps its first size with every
					// slot null.
					if (groupingRowCount == 0)
					{
						this.kmUnitGroupingList = null;
						this.kmUnitGroupingList = new KMUnitGrouping[1];
						kmunitGrouping.Top = 1;
						kmunitGrouping.Left = 1;
					}
					else
					{
						Array.Resize<KMUnitGrouping>(ref this.kmUnitGroupingList, groupingRowCount + 1);
						// Subtracting one makes each row overlap the bottom edge of the row above
						// by a pixel.
						kmunitGrouping.Top = this.kmUnitGroupingList[groupingRowCount - 1].Top + this.kmUnitGroupingList[groupingRowCount - 1].Height - 1;
						kmunitGrouping.Left = 1;
					}
					this.kmUnitGroupingList[groupingRowCount] = kmunitGrouping;
					groupingRowCount++;
				}
			}
			base.ControlMouseWheelEventsSetting(this.pnlGrouping);
			this.pnlGrouping.ResumeLayout();
		}

		/// <summary>
		/// Returns false at the first group name longer than 20 bytes, after showing MEB30004 with
		/// the group number and focusing that name. Empty names pass.
		/// </summary>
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
		/// Rebuilds GROUP_NAME and GROUPING for every group. A deleted or unnamed group has both
		/// keys cleared. For a named group, the member list is collected from the grouping row
		/// controls.
		/// </summary>
		private void WriteGroup()
		{
			string groupName = string.Empty;
			FileController instance = FileController.GetInstance(1);
			AbstractFileReadWriter configFileInstance = instance.GetConfigFileInstance(FileController.ConfigKind.KMInf);
			try
			{
				for (int i = 1; i < this.kmGroupInfoList.Length; i++)
				{
					if (this.kmGroupInfoList[i].DeleteFlg || this.kmGroupInfoList[i].GroupName == string.Empty)
					{
						configFileInstance.WriteAppoint("GROUP_NAME", i.ToString("00"), string.Empty);
						configFileInstance.WriteAppoint("GROUPING", i.ToString("00"), string.Empty);
					}
					else
					{
						groupName = this.kmGroupInfoList[i].GroupName;
						configFileInstance.WriteAppoint("GROUP_NAME", i.ToString("00"), groupName);
						string groupingValue = string.Empty;
						string memberEntry = string.Empty;
						// The null check covers the case where SetGroupingInformation added no
						// rows and the list holds only null slots.
						for (int j = 0; j < this.kmUnitGroupingList.Length; j++)
						{
							if (this.kmUnitGroupingList[j] != null)
							{
								string groupNo = this.kmUnitGroupingList[j].GroupNo;
								string[] rowGroupNos = groupNo.Split(new char[]
								{
									','
								});
								string terminalNo = this.kmUnitGroupingList[j].TerminalNo;
								string[] rowTerminalNos = terminalNo.Split(new char[]
								{
									','
								});
								// A row's GroupNo and TerminalNo are comma lists matched by
								// position. A row for unit 3 with "01,02" and "1,2" adds "03-1" to
								// group 01 and "03-2" to group 02. An empty terminal slot adds
								// just "03".
								for (int k = 0; k < rowGroupNos.Length; k++)
								{
									if (i.ToString("00") == rowGroupNos[k])
									{
										memberEntry = this.kmUnitGroupingList[j].UnitNo.ToString("00");
										if (rowTerminalNos[k].Length != 0)
										{
											memberEntry = memberEntry + "-" + rowTerminalNos[k];
										}
										if (groupingValue.Length != 0)
										{
											groupingValue = groupingValue + "," + memberEntry;
										}
										else
										{
											groupingValue = memberEntry;
										}
									}
								}
							}
						}
						configFileInstance.WriteAppoint("GROUPING", i.ToString("00"), groupingValue);
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Lists a blank item and then each GROUP_NAME column of the shared KMInf whose name is
		/// non-empty, with the column name as both text and value. Because the list reads
		/// Program.SettingData rather than the data set passed to the caller, it reflects the
		/// stored names.
		/// </summary>
		private KMListItem[] GetGroupList()
		{
			KMListItem[] groupItems = new KMListItem[1];
			groupItems[0] = new KMListItem("", "");
			DataSet kmInf = Program.SettingData.KMInf;
			for (int i = 0; i < kmInf.Tables["GROUP_NAME"].Columns.Count; i++)
			{
				string groupName = kmInf.Tables["GROUP_NAME"].Rows[0][i].ToString();
				if (groupName.Length != 0)
				{
					string columnName = kmInf.Tables["GROUP_NAME"].Columns[i].ColumnName;
					Array.Resize<KMListItem>(ref groupItems, groupItems.Length + 1);
					groupItems[groupItems.Length - 1] = new KMListItem(columnName, columnName);
				}
			}
			return groupItems;
		}

		/// <summary>
		/// Creates one communication-state control per UNIT_KIND column and adds it to
		/// pnlMainFrame. The list here starts at index 0, with UnitNo set to the index plus one.
		/// </summary>
		private void SetCommStateInformation(DataSet ds)
		{
			int unitCount = ds.Tables["UNIT_KIND"].Columns.Count;
			DataTable unitKindTable = ds.Tables["UNIT_KIND"];
			DataSet kmSeries = Program.SettingData.KMSeries.KMLineUp;
			DataTable lineUpData = kmSeries.Tables["Data"];
			string[] dispColors = new string[lineUpData.Rows.Count];
			ColorConverter colorConverter = new ColorConverter();
			this.kmComStateList = new KMComStateDisplay[unitCount];
			int unitKind = 0;
			for (int i = 0; i < lineUpData.Rows.Count; i++)
			{
				// Colors are gathered by row position, because UNIT_KIND is used below as an index
				// into this array.
				dispColors[i] = lineUpData.Rows[i]["DispColor"].ToString();
			}
			for (int j = 0; j < unitCount; j++)
			{
				KMComStateDisplay kmcomStateDisplay = new KMComStateDisplay();
				kmcomStateDisplay.UnitNo = j + 1;
				if (unitKindTable.Rows[0][j].ToString().Length != 0)
				{
					// A UNIT_KIND of "2" selects the DispColor of the third lineup row. The text
					// must parse as an int inside the row count, and ColorConverter must accept
					// the color text, such as a name or "#RRGGBB". Only configured units get the
					// double-click handler.
					unitKind = int.Parse(unitKindTable.Rows[0][j].ToString());
					kmcomStateDisplay.ModelColor = (Color)colorConverter.ConvertFromString(dispColors[unitKind]);
					kmcomStateDisplay.DoubleClick += this.kmComStateInfo_DoubleClick;
				}
				else
				{
					// An unset unit gets the DEF_COLOR_BACKGROUND color and the NoSet state.
					kmcomStateDisplay.ModelColor = (Color)colorConverter.ConvertFromString(EnvironmentSettingForm.DEF_COLOR_BACKGROUND);
					kmcomStateDisplay.State = KMComStateDisplay.ComState.NoSet;
				}
				kmcomStateDisplay.TabStop = false;
				this.pnlMainFrame.Controls.Add(kmcomStateDisplay);
				this.kmComStateList[j] = kmcomStateDisplay;
			}
			// The test button is enabled only after every state control has been created.
			this.btnTestStart.Enabled = true;
		}
	}
}
