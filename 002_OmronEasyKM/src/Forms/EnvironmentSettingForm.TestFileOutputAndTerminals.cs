/*
 * Part of the environment settings form that fills and checks several tabs and handles their
 * events. The test-result display walks each unit slot and compares the unit read over
 * communication with the lineup table and its wiring items. It sets each status control, and on a
 * match it clears that unit's communication-need flag in memory and in the KMInf file. The
 * file-output and terminal-name tabs load from KMInf data, validate input and write back through
 * WriteAppoint, copying each value into Program.SettingData.KMInf so memory and file agree. The
 * tab, wheel and network handlers share EditFlg, the per-tab init flags and MainForm.SettingFlg;
 * btnSetCom_Click raises SettingFlg so tab switches are refused while settings are applied.
 */
#region Using directives
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.Forms;
using System.Collections.Generic;
using System.Data.OleDb;
using Omron.EasyKM.Library.Common;
#endregion



namespace Omron.EasyKM.Forms
{
	/// <summary>
	/// EnvironmentSettingForm の概要の説明です。
	/// </summary>
	public partial class EnvironmentSettingForm : Omron.EasyKM.Library.Common.Forms.KMFormBase
	{
		/// <summary>先端装置名のタブテスト結果の表示メソッド</summary>
		private void DisplayInterruptTestResult()
		{
			// Slot i of kmComStateList matches column i of the OBJECT and UNIT_NAME rows and
			// Program.KMUnit[i + 1], so the unit list is read with a one-based offset throughout
			// the loop.
			DataSet ds = Program.SettingData.KMInf;
			DataTable dtObject = ds.Tables["OBJECT"];
			DataTable dtUnitName = ds.Tables["UNIT_NAME"];
			// One view over the lineup Data table is reused for every slot, and its RowFilter is
			// replaced for each unit below.
			DataView dvLineUpFilt = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);			

			for (int i = 0; i < kmComStateList.Length; i++)
			{
				// キャンセルコマンドチェック
				if (Program.CommManager.CancelUnitNo == i)
				{
					// Returning here leaves this slot and every later slot with whatever state it
					// already had, not only the cancelled unit.
					return;
				}

				// A slot that is not an object, or that has no stored unit name, gets State3 and
				// skips every communication check.
				if (dtObject.Rows[0][i].ToString() == "0")
				{
					//「－」
					kmComStateList[i].State = KMComStateDisplay.ComState.State3;
				}
				else if (dtUnitName.Rows[0][i].ToString().Length == 0)
				{
					//「－」
					kmComStateList[i].State = KMComStateDisplay.ComState.State3;
				}
				else
				{
					// Narrows the lineup to the row whose No equals the connected unit's kind,
					// e.g. kind "5" gives the filter No = '5'. If no row matches, the slot's state
					// is left unchanged.
					dvLineUpFilt.RowFilter = string.Format("{0} = '{1}'", "No", Program.KMUnit[i + 1].UnitKind);

					if (dvLineUpFilt.Count > 0)
					{
						// Checked first, so a unit in error that returned no name is shown as a
						// communication timeout rather than as a model mismatch.
						if (Program.KMUnit[i + 1].AbnormalState.errState != CommunicationConfig.ErrState.None && string.IsNullOrEmpty(Program.KMUnit[i + 1].UnitName))
						{
							//「△」
							kmComStateList[i].ComAbnormalText = LanguageDefineStorage.GetInstance().GetResource(ID_TOOLTIP_COMM_TIMEOUT).Value;
							kmComStateList[i].State = KMComStateDisplay.ComState.State1;
						}
						else if (Program.KMUnit[i + 1].UnitName.IndexOf(dvLineUpFilt[0]["Name"].ToString()) == -1)
						{
							//「据置日表示器が接続されています」
							kmComStateList[i].ModelDiffText = string.Format(LanguageDefineStorage.GetInstance().GetResource(ID_TOOLTIP_UNIT_KIND_MISMATCH).Value, Program.KMUnit[i + 1].UnitName);

							// The connected unit's name does not contain the lineup Name.
							// Containment is tested, not equality, so a name "AB-10" would pass
							// for a lineup Name "AB".
							kmComStateList[i].State = KMComStateDisplay.ComState.State2;
						}
						else if (Program.KMUnit[i + 1].AbnormalState.errState != CommunicationConfig.ErrState.None)
						{
							//「△」
							if (Program.CommManager.FailedGetUnitList.IndexOf(i + 1) != -1)
							{
								// Units listed in FailedGetUnitList, which holds one-based unit
								// numbers, get the failed-to-get tooltip instead of the timeout
								// one.
								kmComStateList[i].ComAbnormalText = LanguageDefineStorage.GetInstance().GetResource(ID_TOOLTIP_FAILED_GET_UNIT).Value;
							}
							else
							{
								kmComStateList[i].ComAbnormalText = LanguageDefineStorage.GetInstance().GetResource(ID_TOOLTIP_COMM_TIMEOUT).Value;
							}

							// Both error tooltips lead to the same State1.
							kmComStateList[i].State = KMComStateDisplay.ComState.State1;
						}
						else
						{
							//適用記録計で結線方式が「3線読み取り」「6線読み取り」の場合のみチェック対象
							if (!dvLineUpFilt[0]["Type"].ToString().Equals("0"))
							{
								// Wiring is checked against the unit's CurrentTable memory items
								// IDC90001 to IDC90004. Lineup Type "0" skips this block and goes
								// straight to the OK state.
								DataView dv = new DataView(Program.KMUnit[i + 1].UnitMemory.Tables["CurrentTable"]);
								dv.RowFilter = string.Format("{0} = '{1}' OR {0} = '{2}' OR {0} = '{3}' OR {0} = '{4}'", Library.Common.Data.Tables.KMMemory.COLUMN_NAME_ITEM_ID, "IDC90001", "IDC90002", "IDC90003", "IDC90004");
								// The sort on the item ID column is what lets dv.Find locate each
								// ID below. DataView.Find searches by the sort key and returns -1
								// when the ID is absent.
								dv.Sort = Library.Common.Data.Tables.KMMemory.COLUMN_NAME_ITEM_ID;

								if (dv.Count > 0)
								{
									//コンボ情報取得
									ResourceData[] resData = LanguageDefineStorage.GetInstance().GetResourceAll(ID_APP_PHASE_WIRE_TYPE);

									// The configured wiring is a comma-separated pair, e.g. "1,3"
									// gives strAppPhaseWire[0] = "1" for the first block and
									// strAppPhaseWire[1] = "3" for the second.
									string[] strAppPhaseWire = Program.KMUnit[i + 1].AppPhaseWire.Split(new char[] { CHAR_COMMA });

									// Each index is -1 when that item is missing from the unit's
									// memory, and which of them exist selects the comparison used
									// below.
									int idxIDC90001 = dv.Find("IDC90001");
									int idxIDC90002 = dv.Find("IDC90002");
									int idxIDC90003 = dv.Find("IDC90003");
									int idxIDC90004 = dv.Find("IDC90004");

									if (idxIDC90001 >= 0 && idxIDC90002 >= 0)
									{
										// Raw values go through ValueConvUtility.GetUIValue with
										// each row's Format, and the resulting strings are what
										// get compared with the AppPhaseWire entries.
										string ID90001 = ValueConvUtility.GetUIValue(dv[idxIDC90001]["Value"].ToString(), dv[idxIDC90001]["Format"].ToString());
										string ID90002 = ValueConvUtility.GetUIValue(dv[idxIDC90002]["Value"].ToString(), dv[idxIDC90002]["Format"].ToString());

										// 同期ブロックを持っている場合
										if (idxIDC90003 >= 0 && idxIDC90004 >= 0)
										{
											// With all four items present, IDC90003 and IDC90004
											// choose, for block 1 and block 2 respectively,
											// whether the expected wiring comes from IDC90001 or
											// from IDC90002.
											string ID90003 = ValueConvUtility.GetUIValue(dv[idxIDC90003]["Value"].ToString(), dv[idxIDC90003]["Format"].ToString());
											string ID90004 = ValueConvUtility.GetUIValue(dv[idxIDC90004]["Value"].ToString(), dv[idxIDC90004]["Format"].ToString());

											string currentAppPhaseWire = string.Empty;
											bool blUnMatch = false;

											// ブロック
											if (ID90003 == "0")
											{
												// Trace: ID90001 = "1", ID90002 = "3", ID90003 =
												// "0", ID90004 = "5" expects block 1 = "1" and block
												// 2 = "3". AppPhaseWire "1,3" passes, while "3,3"
												// sets blUnMatch.
												if (!strAppPhaseWire[0].Equals(ID90001))
												{
													blUnMatch = true;
												}
												// The tooltip names the wiring actually read from
												// the unit, taking its label from resData at the
												// index given by the numeric value, e.g. "1" picks
												// resData[1].
												currentAppPhaseWire = string.Format("{0}={1}, ", LanguageDefineStorage.GetInstance().GetResource(ID_MEASURE_SYN_BLOCK_1).Value, resData[int.Parse(ID90001)].Value);
											}
											else
											{
												if (!strAppPhaseWire[0].Equals(ID90002))
												{
													blUnMatch = true;
												}
												currentAppPhaseWire = string.Format("{0}={1}, ", LanguageDefineStorage.GetInstance().GetResource(ID_MEASURE_SYN_BLOCK_1).Value, resData[int.Parse(ID90002)].Value);
											}

											// 同期ブロック2
											if (ID90004 == "0")
											{
												// Both blocks are always evaluated so
												// currentAppPhaseWire lists both, even when block 1
												// already mismatched.
												if (!strAppPhaseWire[1].Equals(ID90001))
												{
													blUnMatch = true;
												}
												currentAppPhaseWire += string.Format("{0}={1}", LanguageDefineStorage.GetInstance().GetResource(ID_MEASURE_SYN_BLOCK_2).Value, resData[int.Parse(ID90001)].Value);
											}
											else
											{
												if (!strAppPhaseWire[1].Equals(ID90002))
												{
													blUnMatch = true;
												}
												currentAppPhaseWire += string.Format("{0}={1}", LanguageDefineStorage.GetInstance().GetResource(ID_MEASURE_SYN_BLOCK_2).Value, resData[int.Parse(ID90002)].Value);
											}

											// One combined tooltip covers a mismatch in either
											// block or in both.
											if (blUnMatch)
											{
												kmComStateList[i].ModelDiffText = string.Format(LanguageDefineStorage.GetInstance().GetResource(ID_TOOLTIP_PHASE_WIRE_MISMATCH).Value, currentAppPhaseWire);

												kmComStateList[i].State = KMComStateDisplay.ComState.State2;
												// continue skips the OK branch at the end, so a
												// wiring mismatch leaves the unit's
												// communication-need flag as it was.
												continue;
											}
										}
										else
										{
											//なし
											if (!strAppPhaseWire[0].Equals(ID90001) || !strAppPhaseWire[1].Equals(ID90002))
											{
												// Without the sync items, IDC90001 and IDC90002 are
												// compared directly with the first and second
												// AppPhaseWire entries, and a difference in either
												// one is a mismatch.
												string currentAppPhaseWire = string.Format("{0}={1}, {2}={3}", LanguageDefineStorage.GetInstance().GetResource(ID_APP_PHASE_WIRE_1).Value, resData[int.Parse(ID90001)].Value, LanguageDefineStorage.GetInstance().GetResource(ID_APP_PHASE_WIRE_2).Value, resData[int.Parse(ID90002)].Value);

												kmComStateList[i].ModelDiffText = string.Format(LanguageDefineStorage.GetInstance().GetResource(ID_TOOLTIP_PHASE_WIRE_MISMATCH).Value, currentAppPhaseWire);

												kmComStateList[i].State = KMComStateDisplay.ComState.State2;
												continue;
											}
										}
									}
									else
									{
										// 単体品対象
										string ID90001 = ValueConvUtility.GetUIValue(dv[idxIDC90001]["Value"].ToString(), dv[idxIDC90001]["Format"].ToString());
										// Reached when IDC90001 or IDC90002 was not found. Only
										// the first AppPhaseWire entry is compared, against
										// IDC90001.
										if(!strAppPhaseWire[0].Equals(ID90001))
										{
											string currentAppPhaseWire = string.Format("{0}={1}", LanguageDefineStorage.GetInstance().GetResource(ID_APP_PHASE_WIRE_1).Value, resData[int.Parse(ID90001)].Value);

											kmComStateList[i].ModelDiffText = string.Format(LanguageDefineStorage.GetInstance().GetResource(ID_TOOLTIP_PHASE_WIRE_MISMATCH).Value, currentAppPhaseWire);

											kmComStateList[i].State = KMComStateDisplay.ComState.State2;
											continue;
										}
									}
								}
							}

							//「○」
							kmComStateList[i].State = KMComStateDisplay.ComState.State0;
							// On success the need flag is reset in three places that must agree:
							// the unit object, the in-memory COMMUNICATION_NEED row and the KMInf
							// file. The column key is the two-digit unit number, e.g. slot 0
							// writes "01".
							Program.KMUnit[i + 1].CommNeed = "0";	//OKの場合は条件を初期化
							Program.SettingData.KMInf.Tables["COMMUNICATION_NEED"].Rows[0][(i + 1).ToString("00")] = SystemConfig.KMINF_COMMUNICATION_NEED_OFF;

							// ファイルに通信要否情報書き込み
							FileController fileController = FileController.GetInstance(1);
							// The file write happens per unit inside the loop, so units confirmed
							// before a cancel keep their cleared flag.
							AbstractFileReadWriter afr = fileController.GetConfigFileInstance(FileController.ConfigKind.KMInf);
							afr.WriteAppoint(SystemConfig.KMINF_COMMUNICATION_NEED, (i + 1).ToString("00"), SystemConfig.KMINF_COMMUNICATION_NEED_OFF);
						}
					}
				}
			}
		}

		/// <summary>DataSetよりファイル出力情報を表示する</summary>
		/// <param name="ds">ファイル出力情報</param>
		/// <returns>読取結果（成功(true)／失敗(false)）</returns>
		private bool SetFileOutputInformation(DataSet ds)
		{
			bool rtnResult = false;
			string ctrlVal;

			// ファイル出力
			ctrlVal = string.Empty;
			// Any non-empty value other than DEF_OUTPUT_N counts as output on. An empty value is
			// treated the same as DEF_OUTPUT_N.
			ctrlVal = (string)ds.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_OUTPUT];
			if (ctrlVal.Length != 0)
			{
				if (ctrlVal == DEF_OUTPUT_N)
				{
					// The timing combo, directory box and reference button are enabled only
					// together with the checkbox.
					this.chkFileOutput.Checked = false;
					this.cmbTiming.Enabled = false;
					this.txtOutput.Enabled = false;
					this.btnReference.Enabled = false;
				}
				else
				{
					this.chkFileOutput.Checked = true;
					this.cmbTiming.Enabled = true;
					this.txtOutput.Enabled = true;
					this.btnReference.Enabled = true;
				}
			}
			else
			{
				this.chkFileOutput.Checked = false;
				this.cmbTiming.Enabled = false;
				this.txtOutput.Enabled = false;
				this.btnReference.Enabled = false;
			}
			// ﾀｲﾐﾝｸﾞ
			ctrlVal = string.Empty;
			// An empty stored cycle falls back to the value "0" in the timing combo.
			ctrlVal = (string)ds.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_OUTPUT_CYCLE];
			if (ctrlVal.Length != 0)
			{
				this.cmbTiming.KMSelectedValue = ctrlVal;
			}
			else
			{
				this.cmbTiming.KMSelectedValue = "0";
			}

			// ファイル出力先ディレクトリ
			ctrlVal = string.Empty;
			ctrlVal = (string)ds.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_DIRECTORY];
			// An empty stored directory leaves whatever text the box already holds.
			if (ctrlVal.Length != 0)
			{
				this.txtOutput.Text = ctrlVal;
			}

			return rtnResult;
		}

		/// <summary>ファイル出力入力チェック</summary>
		/// <returns>true=OK,false=NG</returns>
		private bool EntryCk_FileOutput()
		{
			bool rtn = false;

			// When output is off, none of the checks run and the result is true.
			if (chkFileOutput.Checked == true)
			{
				// タイミング
				if (cmbTiming.SelectedIndex == -1)
				{
					// MEB40005=ファイル出力のタイミングが未入力です。
					DispMsg("MEB40005");
					// Checks stop at the first failure: each shows its message, moves focus to the
					// control at fault and returns false.
					cmbTiming.Focus();
					return rtn;
				}

				// 出力先ディレクトリ
				if (txtOutput.Text.Length == 0)
				{
					// MEB40001=出力先が未入力です。
					DispMsg("MEB40001");
					txtOutput.Focus();
					return rtn;
				}

				// 入力された出力先が存在するかチェック
				if (!System.IO.Directory.Exists(txtOutput.Text))
				{
					// MEB40003=指定された出力先が存在しません。
					DispMsg("MEB40003");
					txtOutput.Focus();
					return rtn;
				}

				// ドライブ直下 SystemRoot直下 Program Files直下をチェック
				bool blInvalidDir = false;
				System.IO.FileSystemInfo parentInfo;
				string selectDir = txtOutput.Text;
				// A trailing backslash is dropped before the comparisons below, e.g. "D:\Data\"
				// becomes "D:\Data" and "C:\" becomes "C:".
				if (selectDir.LastIndexOf('\\') == selectDir.Length - 1)
				{
					selectDir = selectDir.Substring(0, selectDir.Length - 1);
				}

				// 入力されたフォルダがドライブ直下である場合はチェック対象
				if ((Environment.GetEnvironmentVariable(ENV_SYSTEM_DRIVE) ?? string.Empty).ToUpper() == selectDir.ToUpper())
				{
					// All comparisons here use ToUpper on both sides, so "c:" and "C:" are treated
					// as the same folder.
					blInvalidDir = true;
				}
				else
				{
					// ドライブ直下のチェックに引っかからなければ、さらにSystem Root直下かProgram Files直下かをチェックする
					parentInfo = System.IO.Directory.GetParent(selectDir);
					// Each pass tests the current folder and then moves selectDir to its parent.
					// The chosen folder is therefore rejected when it, or any ancestor, equals the
					// Program Files path or the system root, e.g. "C:\Program Files\App" fails
					// once selectDir reaches "C:\Program Files", if that is the Program Files
					// path.
					while (parentInfo != null)
					{
						// Program Filesフォルダが入力されているかチェック
						if (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).ToUpper() == selectDir.ToUpper())
						{
							blInvalidDir = true;
							break;
						}

						// Windowsフォルダが入力されているかチェック
						if ((Environment.GetEnvironmentVariable(ENV_SYSTEM_ROOT) ?? string.Empty).ToUpper() == selectDir.ToUpper())
						{
							blInvalidDir = true;
							break;
						}

						parentInfo = System.IO.Directory.GetParent(selectDir);

						if (parentInfo == null)
						{
							// The walk ends at a root, where Directory.GetParent returns null.
							break;
						}

						selectDir = parentInfo.FullName;
					}
				}

				if (blInvalidDir == true)
				{
					// MEB40004=選択できないフォルダが指定されています。
					DispMsg("MEB40004");
					txtOutput.Focus();
					return rtn;
				}
			}


			rtn = true;

			return rtn;
		}

		/// <summary>ファイル出力変更反映</summary>		
		private void WriteFileOutput()
		{
			// Each value is written to the KMInf file first and then copied into
			// Program.SettingData.KMInf. If a write throws, the in-memory row keeps its old value
			// for that field and for every later field.
			FileController fileController = FileController.GetInstance(1);
			AbstractFileReadWriter sysCsv = fileController.GetConfigFileInstance(FileController.ConfigKind.KMInf);

			try
			{
				if (chkFileOutput.Checked)
				{
					// DEF_OUTPUT_U is stored for on and DEF_OUTPUT_N for off.
					// SetFileOutputInformation reads these back and treats any value other than
					// DEF_OUTPUT_N as on.
					sysCsv.WriteAppoint(SystemConfig.KMINF_USER_FILE, SystemConfig.KMINF_USER_FILE_OUTPUT, DEF_OUTPUT_U);
					Program.SettingData.KMInf.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_OUTPUT] = DEF_OUTPUT_U;
				}
				else
				{
					sysCsv.WriteAppoint(SystemConfig.KMINF_USER_FILE, SystemConfig.KMINF_USER_FILE_OUTPUT, DEF_OUTPUT_N);
					Program.SettingData.KMInf.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_OUTPUT] = DEF_OUTPUT_N;
				}

				// No timing selection is stored as an empty string, which SetFileOutputInformation
				// later shows as "0".
				if (cmbTiming.SelectedIndex == -1)
				{
					sysCsv.WriteAppoint(SystemConfig.KMINF_USER_FILE, SystemConfig.KMINF_USER_FILE_OUTPUT_CYCLE, string.Empty);
					Program.SettingData.KMInf.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_OUTPUT_CYCLE] = string.Empty;
				}
				else
				{
					sysCsv.WriteAppoint(SystemConfig.KMINF_USER_FILE, SystemConfig.KMINF_USER_FILE_OUTPUT_CYCLE, this.cmbTiming.KMSelectedValue.ToString());
					Program.SettingData.KMInf.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_OUTPUT_CYCLE] = this.cmbTiming.KMSelectedValue.ToString();
				}

				// The directory is stored as typed, trailing backslash included, even when output
				// is off.
				sysCsv.WriteAppoint(SystemConfig.KMINF_USER_FILE, SystemConfig.KMINF_USER_FILE_DIRECTORY, this.txtOutput.Text);
				Program.SettingData.KMInf.Tables[SystemConfig.KMINF_USER_FILE].Rows[0][SystemConfig.KMINF_USER_FILE_DIRECTORY] = this.txtOutput.Text;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>日付フォーマットを読み込む</summary>
		/// <param name="ds"></param>
		private void SetAppSetting(DataSet ds)
		{
			//日付形式を読む
			this.cmbDateFormat.Items.Clear();

			// Each non-empty column of the first DAY_FORMAT_KIND row becomes one list entry, in
			// column order.
			DataTable dtDayFormat = ds.Tables["DAY_FORMAT_KIND"];

			string strDayFormat;
			foreach(DataColumn dtc in dtDayFormat.Columns)
			{
				strDayFormat = dtDayFormat.Rows[0][dtc.ColumnName].ToString();
				if(strDayFormat.Length != 0)
				{
					this.cmbDateFormat.Items.Add(strDayFormat);
				}
			}

			{
				// アプリ設定よりのプロパティ部を表示

				// 表示－日付形式
				string strDayDispFmt = ds.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
				// Single quotes are removed from the stored format before it is matched against
				// the list entries. With no match the combo has no selection, since the list was
				// just cleared.
				strDayDispFmt = strDayDispFmt.Replace("'", "");
				foreach(object dFormat in this.cmbDateFormat.Items)
				{
					if(strDayDispFmt == dFormat.ToString())
					{
						this.cmbDateFormat.SelectedItem = dFormat;
						break;
					}
				}

				// 設定－計量値許容時間
				string strTimeDiffAllow = ds.Tables["SETTING_TIME"].Rows[0]["PERMISSIBLE_TIME"].ToString();
				if ( !string.IsNullOrEmpty(strTimeDiffAllow) )
				{
					// Convert.ToDecimal throws on text that is not numeric, and
					// NumericUpDown.Value throws ArgumentOutOfRangeException for a number outside
					// the control's Minimum and Maximum.
					this.numTimeDifference.Value = Convert.ToDecimal(strTimeDiffAllow);
				}

			}
		}

		/// <summary>言語コードリソース表示</summary>
		private void InitLanguage()
		{
			// The language is read from the KMInf file through ReadAll rather than from
			// Program.SettingData, using the first column of the APP_SETTINGS row.
			FileController fileController = FileController.GetInstance(1);
			AbstractFileReadWriter sysCsv = fileController.GetConfigFileInstance(FileController.ConfigKind.KMInf);
			DataSet ds = sysCsv.ReadAll();
			DataTable dt = ds.Tables[SystemConfig.KMINF_APP_SETTINGS];
			string sysLanguage = dt.Rows[0][0].ToString();
			int index = 0;
			// Known language codes map to combo positions 1 to 5, and any other value selects
			// position 0.
			switch (sysLanguage)
			{
				case LANGUAGE_CODE_EN:
					index = 1;
					break;
				case LANGUAGE_CODE_JA:
					index = 2;
					break;
				case LANGUAGE_CODE_KO:
					index = 3;
					break;
				case LANGUAGE_CODE_ZH_CH:
					index = 4;
					break;
				case LANGUAGE_CODE_ZH_TW:
					index = 5;
					break;
				default:
					index = 0;
					break;
			}

			// ロード時にイベントを発生させないようにする。
			this.cmbLanguage.SelectedIndexChanged -= new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);

			this.cmbLanguage.SelectedIndex = index;

			// The handler is added again even if it was not attached before, because -= on a
			// handler that is not attached does nothing.
			this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
		}

		/// <summary>端末名情報を表示する</summary>
		private void SetTerminalNameInformation()
		{
			DataSet dSet = Program.SettingData.KMInf;
			// ヘッダ情報取得
			DataTable dHeader = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
			DataTable dDefaultValue = Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"];

			DataTable dtWireInfo = Program.SettingData.KMSeries.KMLineUp.Tables["AppPhaseWireInfo"];

			// （3）適用記録計情報にあるユニット数分、表示を行う
			string ctrlVal;
			string temp = string.Empty;

			//「10」を固定的に使うことはなくしてあげる（機能増加対応）

			// ユニット数をUNIT_KIND（適用記録計情報ディレクトリファイル（ユニット情報））より読み込む
			int intCnt = dSet.Tables["UNIT_NAME"].Columns.Count;

			// Layout is suspended while units are added and resumed at the end. Scrolling back to
			// the top first makes the Top values set below count from the unscrolled origin.
			pnlTarminalName.SuspendLayout();
			pnlTarminalName.AutoScrollPosition = new Point(0, 0);

			int cnt = 0;
			// Units are numbered from 1 to the UNIT_NAME column count and read by two-digit keys,
			// e.g. unit 3 reads column "03".
			for (int i = 1; i <= intCnt; i++)
			{
				ctrlVal = string.Empty;
				temp = i.ToString("D2");
				ctrlVal = (string)dSet.Tables["UNIT_NAME"].Rows[0][temp];
				// A unit is shown only when it has a name, its lineup Type is "1" or "2", and
				// OBJECT marks it as on.
				if (ctrlVal.Length != 0)
				{
					//計量対象１・２の計測器のみ
					DataRow[] dtlineup = dHeader.Select(string.Format("{0}='{1}'",
						"No",
						(string)dSet.Tables["UNIT_KIND"].Rows[0][String.Format("{0:D2}", i)]));
					// dtlineup[0] is the first lineup row whose No equals the unit's UNIT_KIND.
					string type = dtlineup[0]["Type"].ToString();
					if (type == "1" || type=="2")
					{
						//OBJECTが１=対象
						if (dSet.Tables["OBJECT"].Rows[0][temp].ToString() == SystemConfig.KMINF_OBJECT_ON)
						{
							string kmGuiName = dtlineup[0]["GUIName"].ToString();
							string measureBlockSynSelect = dtlineup[0]["MeasureBlockSynSelect"].ToString();
							string dataId = dtlineup[0]["Data_Id"].ToString();

                            // 端末名情報タブ
                            KMTerminalInfo terminalInfo = new KMTerminalInfo(i, ref dSet, kmGuiName, measureBlockSynSelect, dataId, ref dDefaultValue, ref dtWireInfo);

							//表示用配列の作成
							if (this.kmTerminalInfoList == null)
							{
								// The list grows by one element for each shown unit. cnt counts
								// shown units, not unit numbers, so skipped unit numbers leave no
								// gaps in the list.
								this.kmTerminalInfoList = new KMTerminalInfo[cnt + 1];
							}
							else
							{
								Array.Resize(ref this.kmTerminalInfoList, cnt + 1);
							}
							kmTerminalInfoList[cnt] = terminalInfo;

							//端末情報タブ
							this.pnlTarminalName.Controls.Add(terminalInfo);
							terminalInfo.Left = 1;
							if (cnt > 0)
							{
								// Controls stack downward with a one-pixel overlap: a previous
								// control at Top 1 with Height 60 puts this one at Top 60.
								terminalInfo.Top = kmTerminalInfoList[cnt - 1].Top + kmTerminalInfoList[cnt - 1].Height - 1;
							}
							else
							{
								terminalInfo.Top = 1;
							}
							terminalInfo.ValueChanged += new EventHandler(kmTerminalInfo_ValueChanged);

							string wire = (string)dSet.Tables["APPLICABLE_PHASE_WIRE"].Rows[0][String.Format("{0:D2}", i)];
							// EditFlg is cleared after SetWire so the loaded wiring does not count
							// as a change. WriteTerminalName only writes entries whose EditFlg is
							// set.
							terminalInfo.SetWire(wire);
							terminalInfo.EditFlg = false;

							cnt++;
						}
					}
				}
			}

			// Mouse-wheel handling for the panel is set up only after all terminal controls are in
			// it.
			base.ControlMouseWheelEventsSetting(this.pnlTarminalName);

			pnlTarminalName.ResumeLayout();
		}

		/// <summary>端末名情報タブの入力チェック</summary>
		/// <returns>true=conform、false=isn't conform  Check_TERMINALNAMELINUP</returns>
		private bool EntryCk_TerminalName()
		{
			bool rtn = false;

			// カーソルを砂時計表示に切り換える。
			this.Cursor = Cursors.WaitCursor;

			// Entries are checked in display order, and the first failing one ends the check.
			// Whatever CheckInput returns in ctrlName and vari is passed on to DispMsg.
			foreach (KMTerminalInfo kmTerminalInfo in this.kmTerminalInfoList)
			{
				string[] vari = new string[0];
				string ctrlName = "";
				if (!kmTerminalInfo.CheckInput(ref ctrlName, ref vari))
				{
					//エラー?
					DispMsg(ctrlName, vari);
					this.Cursor = Cursors.Default;
					return rtn;
				}
			}
			rtn = true;

			return rtn;

		}

		/// <summary>
		/// 端末名情報より入力された情報をファイルに書き込む。
		/// </summary>
		private void WriteTerminalName()
		{
			FileController fileController = FileController.GetInstance(1);
			AbstractFileReadWriter sysCsv = fileController.GetConfigFileInstance(FileController.ConfigKind.KMInf);

			try
			{
				DataSet ds = Program.SettingData.KMInf;

				// dsClone is a copy of the settings taken before any entry is written. It is
				// passed together with the live DataSet to WriteTerminalGroupingDelete for each
				// edited unit.
				DataSet dsClone = ds.Copy();

				for (int i = 0; i < kmTerminalInfoList.Length; i++)
				{
					if (kmTerminalInfoList[i].EditFlg)
					{
						// Each edited unit gets its use flag, its name and a registration-file
						// recreate flag written, keyed by the two-digit unit number.
						sysCsv.WriteAppoint(SystemConfig.KMINF_TERMINAL_USE, kmTerminalInfoList[i].UnitNo.ToString("00"), this.kmTerminalInfoList[i].TerminalUse);

						sysCsv.WriteAppoint(SystemConfig.KMINF_TERMINAL_NAME, kmTerminalInfoList[i].UnitNo.ToString("00"), kmTerminalInfoList[i].TerminalName);

						sysCsv.WriteAppoint(SystemConfig.KMINF_REG_FILE_RECREATE_NEED, kmTerminalInfoList[i].UnitNo.ToString("00"), SystemConfig.KMINF_REG_FILE_RECREATE_NEED_ON);

						// Communication need is raised only when the entry's wiring differs from
						// the one held in the in-memory APPLICABLE_PHASE_WIRE row.
						if (ds.Tables["APPLICABLE_PHASE_WIRE"].Rows[0][kmTerminalInfoList[i].UnitNo.ToString("00")].ToString() != kmTerminalInfoList[i].AppPhaseWire)
						{
							// 結線条件が変わったので、通信情報を書き込む
							sysCsv.WriteAppoint(SystemConfig.KMINF_APPLICABLE_PHASE_WIRE, kmTerminalInfoList[i].UnitNo.ToString("00"), kmTerminalInfoList[i].AppPhaseWire);
							sysCsv.WriteAppoint(SystemConfig.KMINF_COMMUNICATION_NEED, kmTerminalInfoList[i].UnitNo.ToString("00"), SystemConfig.KMINF_COMMUNICATION_NEED_ON);
						}

						//端末グループの削除
						WriteTerminalGroupingDelete(kmTerminalInfoList[i].UnitNo.ToString("00"), kmTerminalInfoList[i].TerminalUse, ds, dsClone, sysCsv);

						// Clearing EditFlg after the writes means a repeated save skips the units
						// already written.
						kmTerminalInfoList[i].EditFlg = false;
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// タブ上でのMouseWheel制御
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		public override void Form_MouseWheel(object sender, MouseEventArgs e)
		{
			// A wheel event whose Delta is smaller in magnitude than the default moving amount is
			// ignored entirely, and the base handler does not run for it.
			if (Math.Abs(e.Delta) < AppCommon.MOUSE_WHEEL_MOVING_AMOUNT_DEFAULT_VALUE)
			{
				return;
			}

			Panel pnlTarget = null;
			switch (this.tctrlEnvSetup.SelectedIndex)
			{
				// 通信線用
				case (int)CurrentTabIndex.NetWorkSetup:
					// The network tab scrolls its Ethernet panel only while the Ethernet group is
					// enabled.
					if (this.grpEthernet.Enabled == true)
					{
						pnlTarget = this.pnlEtherInf;
					}
					break;
				// ユニットマンAIユニット接続用
				case (int)CurrentTabIndex.Unit:
					pnlTarget = this.pnlUnit;
					break;
				// 端末名情報
				case (int)CurrentTabIndex.TerminalName:
					pnlTarget = this.pnlTarminalName;
					break;
				// グループ設定
				case (int)CurrentTabIndex.Group:
					// On the group tab, the cursor's X position in grpGroupNameSetting coordinates
					// picks the panel: within that box's width pnlScroll scrolls, and further
					// right pnlGrouping scrolls.
					int x = this.grpGroupNameSetting.PointToClient(Cursor.Position).X;
					int cx = this.grpGroupNameSetting.Size.Width;
					if (x <= cx)
					{
						pnlTarget = this.pnlScroll;
					}
					else
					{
						pnlTarget = this.pnlGrouping;
					}
					break;
				// アプリケーション設定
				case (int)CurrentTabIndex.AppSetting:
					break;
				// ファイル出力
				case (int)CurrentTabIndex.FileOutput:
					break;
				// 機種情報テスト
				case (int)CurrentTabIndex.CommTest:
					break;
				default:
					break;
			}

			if (pnlTarget != null)
			{
				// The offset from CalcScrollOffset becomes the vertical AutoScrollPosition, and
				// the horizontal position is set to 0.
				int val = AppCommon.CalcScrollOffset(pnlTarget, e.Delta, -1);
				pnlTarget.AutoScrollPosition = new Point(0, val);
			}

			// The base handler runs for every event that passed the threshold, whether or not a
			// panel was scrolled here.
			base.Form_MouseWheel(sender, e);
		}

		/// <summary>
		/// EnvironmentSettingForm_Load イベント
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void EnvironmentSettingForm_Load(object sender, EventArgs e)
		{
			try
			{
				// Any exception from InitForm goes to ExceptionHandling instead of leaving the
				// Load event.
				this.InitForm();
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// タブ変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void tctrlEnvSetup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Each tab is initialized through InitControls only while its own flag is false,
				// so a tab's setup waits until that tab is selected.
				switch (this.tctrlEnvSetup.SelectedIndex)
				{
					case (int)CurrentTabIndex.NetWorkSetup:
						if (this.blnTabNetWorkSetup == false)
						{
							this.InitControls(CurrentTabIndex.NetWorkSetup);
						}
						break;
					case (int)CurrentTabIndex.Unit:
						if (this.blnTabUnit == false)
						{
							this.InitControls(CurrentTabIndex.Unit);
						}
						break;
					case (int)CurrentTabIndex.Group:
						if (this.blnTabGroup == false)
						{
							this.InitControls(CurrentTabIndex.Group);
						}
						break;
					case (int)CurrentTabIndex.FileOutput:
						if (this.blnTabFileOutput == false)
						{
							this.InitControls(CurrentTabIndex.FileOutput);
						}
						break;
					case (int)CurrentTabIndex.CommTest:
						if (this.blnTabCommTest == false)
						{
							this.InitControls(CurrentTabIndex.CommTest);
						}
						break;
					case (int)CurrentTabIndex.AppSetting:
						if (this.blnTabAppSetting == false)
						{
							this.InitControls(CurrentTabIndex.AppSetting);
						}
						break;
					case (int)CurrentTabIndex.TerminalName:
						if (this.blnTabTarmnalName == false)
						{
							this.InitControls(CurrentTabIndex.TerminalName);
						}
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}
		
		/// <summary>
		/// タブ選択時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void tctrlEnvSetup_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// While MainForm.SettingFlg is set, every tab change is cancelled. Otherwise unsaved
			// edits prompt MQZ00003, and a running interrupt acquisition cancels the change even
			// after Yes has already cleared EditFlg.
			try
			{
				// 他の画面から設定変更中はタブの変更を禁止する
				if (((MainForm)this.MdiParent).SettingFlg == false)
				{
					//編集中の場合は所定の動作を行う
					if (base.EditFlg == true)
					{
						//初期化の必要を確認するメッセージ表示（はい／いいえ）
						if (base.DispMsg("MQZ00003") == DialogResult.No)
						{
							//いいえが押された時はタブ移動を中止する
							e.Cancel = true;
						}
						else
						{
							//はいが押されたとき、編集フラグを解除する
							base.EditFlg = false;
						}
					}

					//中断実施中であるかどうかを判別する。中断中であればメッセージを表示して、タブ移動を中止する
					if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.Processing)
					{
						//「先端装置計量値の取得処理が実施中です。」
						base.DispMsg("MEB50002");

						//タブ移動を中止する
						e.Cancel = true;
					}
				}
				else
				{
					// 画面上からタブ切り替え不可
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// 通信形式変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void cmbNetworkType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Groups are toggled and edits marked only once blnTabNetWorkSetup is true, so values
			// set while the tab is being initialized are not taken as user edits.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 通信形式
					if (cmbNetworkType.KMSelectedValue.ToString() == "0")		// 0：RS232C
					{
						// Value "0" enables the RS232C group. Any other value enables the Ethernet
						// group instead, and Form_MouseWheel scrolls pnlEtherInf only in that
						// case.
						grpRS232C.Enabled = true;
						grpEthernet.Enabled = false;
					}
					else
					{
						grpRS232C.Enabled = false;
						grpEthernet.Enabled = true;
					}


					// 編集中フラグON
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// 通信変更の反映ボタンクリック時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void btnSetCom_Click(object sender, EventArgs e)
		{
			// SettingFlg and the disabled tab control block tab switches while settings are
			// applied. The finally block restores both, and the cursor, on every exit, the early
			// returns included.
			try
			{
				((MainForm)this.MdiParent).SettingFlg = true;
				this.tctrlEnvSetup.Enabled = false;
				// 入力チェック
				if (EntryCk_NetWorkSetup() == false)
				{
					return;
				}

				// The protocol check runs only after EntryCk_NetWorkSetup has passed.
				if ((string)this.cmbProtocol.KMSelectedValue != COMPOWAY_F)
				{
					// Any protocol other than CompoWay/F is refused while any station from
					// getModbusCorrespondingModel is listed.
					List<string> stationList = getModbusCorrespondingModel();
					// The protocol name shown in the combo is passed as the message argument.
					if (stationList.Count != 0)
					{
						this.DispMsg("MEB10015", cmbProtocol.Text);
						return;
					}
				}

				// 記録計と現在通信中（通信状態が"1"）となっているかをチェック
				if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing ||
					Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing ||
					 Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing )
				{
					//「実施中です。」※メッセージなし
					if (this.DispMsg("MQZ00002") == DialogResult.No)
					{
						//このイベントを中断
						return;
					}

					// When measurement, summary or interrupt processing is not idle, the user
					// confirms with MQZ00002 and CommunicationWatch is called before the settings
					// are written. Otherwise MQZ00001 is asked.
					CommunicationWatch();
				}
				else
				{
					//「先端装置と通信を行います。よろしいですか?」
					if (this.DispMsg("MQZ00001") == DialogResult.No)
					{
						//このイベントを中断
						return;
					}
				}

				// カーソルを砂時計に変える
				this.Cursor = Cursors.WaitCursor;

				// ファイルへの書き込み
				this.WriteNetWorkSetup();

				// 通信状態の再取得
				this.SetReload();

				// 通信パラメータセット
				Program.CommManager.SetCommParam();

				// 編集フラグクリア
				this.EditClear(CurrentTabIndex.NetWorkSetup);

				// カーソルを元に戻す
				this.Cursor = Cursors.Default;


				// 「She changing of the setting was completed.」
				this.DispMsg("MIZ00001");
			}
			catch (Exception ex)
			{
				// The catch covers every step from WriteNetWorkSetup through EditClear. A failure
				// after the file write leaves the tab's edit state as it was, because EditClear is
				// not reached.
				base.ExceptionHandling(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
				this.tctrlEnvSetup.Enabled = true;
				((MainForm)this.MdiParent).SettingFlg = false;
			}
		}

		/// <summary>
		/// プロトコルタイプ変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void cmbProtocol_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Like the other network-tab handlers below, this sets EditFlg only once
			// blnTabNetWorkSetup is true.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// 通信間隔変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void cmbInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A changed interval marks the tab as edited, so leaving the tab prompts before it is
			// discarded.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// アラート機能アリチェック変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void rdoAlertOn_CheckedChanged(object sender, EventArgs e)
		{
			// Switching between the two alert radio buttons raises CheckedChanged on both, so this
			// handler and rdoAlertOff_CheckedChanged each set EditFlg.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}
		
		/// <summary>
		/// アラート機能ナシチェック変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void rdoAlertOff_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// ポート変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void cmbPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Port changes made during tab initialization are not counted as edits.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// ボート変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void cmbBaudrate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A baud rate change marks the tab as edited in the same way as the port.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// データビット変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void cmbDatabit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A data bit change marks the tab as edited, which tctrlEnvSetup_Selecting checks
			// before the user leaves the tab.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// ストップビット変更時にイベントを発生
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void cmbStopbit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A stop bit change marks the tab as edited, like the other serial settings above.
			try
			{
				// 初期化中は実行しない
				if (blnTabNetWorkSetup == true)
				{
					// 変更を編集したかどうかのフラグを"1"にする
					base.EditFlg = true;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionHandling(ex);
			}
		}


	}
}
