/*
 * Handles the user actions of the environment setting screen, whose tabs cover application,
 * network, unit, terminal name, group, file output and interrupt-read test settings. Change
 * handlers on each tab only set EditFlg, and only while that tab's bln flag is true. The confirm
 * buttons validate the input and ask for confirmation, with a different message when measurement,
 * summary or interrupt communication is running. They then write the settings, request a reload,
 * reapply communication parameters through Program.CommManager.SetCommParam and clear the tab's
 * edit flag. The interrupt-read test is started by a button and driven by a timer, which runs the
 * test once and reports the result on a later tick; the stop button can request cancellation in
 * between.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;
using System.IO;
using Omron.EasyKM.Library.Common.Controls;
using System.Windows.Forms.DataVisualization.Charting;

namespace Omron.EasyKM.Forms
{
    public partial class EnvironmentSettingForm : KMFormBase
    {

        #region 列挙型

        /// <summary>
        /// タブインデックス列挙体
        /// </summary>
        private enum CurrentTabIndex
        {
            /// <summary>アプリ設定</summary>
            AppSetting = 0,

            /// <summary>ネットワーク設定</summary>
            NetWorkSetup = 1,

            /// <summary>MDI単位</summary>
            Unit = 2,

            /// <summary>グローバルセット端末名設定</summary>
            TerminalName = 3,

            /// <summary>MDIグループ</summary>
            Group = 4,

            /// <summary>ファイル出力</summary>
            FileOutput = 5,

            /// <summary>通信テスト（割込み読出し）</summary>
            CommTest = 6
        }

        /// <summary>
        /// 言語インデックス列挙体
        /// </summary>
        private enum LanguageIndex
        {
            /// <summary>OS設定に合わせる</summary>
            auto = 0,

            /// <summary>en(英語)</summary>
            en = 1,

            /// <summary>ja(日本語)</summary>
            ja = 2,

            /// <summary>ko(韓国語)</summary>
            ko = 3,

            /// <summary>zh-cn(中国語(簡体))</summary>
            zh_cn = 4,

            /// <summary>zh-tw(中国語(繁体))</summary>
            zh_tw = 5
        }

        /// <summary>
        /// ネットタイプ列挙体
        /// </summary>
        private enum NetType
        {
            /// <summary>RS232C</summary>
            RS232C = 0,

            /// <summary>Ethernet</summary>
            Ethernet
        }

        /// <summary>
        /// MDI単位削除種別列挙体
        /// </summary>
        private enum UnitUpdateKind
        {
            /// <summary>変更処理</summary>
            Change,

            /// <summary>削除処理</summary>
            Delete
        }

        #endregion

        #region イベント処理

        #region 通信入力

        /// <summary>
        /// Vertical parity selection changed on the network tab; EditFlg is set only while
        /// blnTabNetWorkSetup is true, so changes made while that flag is false leave the form's
        /// edited state untouched.
        /// </summary>
        private void cmbVerticalParity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Exceptions are routed to ExceptionHandling so a failing event does not escape into
            // the WinForms message loop; every handler in this form follows the same pattern.
            try
            {
                if (blnTabNetWorkSetup)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// IP設定変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPCSideIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The PC-side IP selection counts as a network tab edit under the same
                // blnTabNetWorkSetup gate as the other network inputs.
                if (blnTabNetWorkSetup)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Ether情報ValueChanged時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmEtherInfo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Any value change raised by the Ether information control marks the network tab
                // as edited, provided the network tab flag is set.
                if (blnTabNetWorkSetup)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 定期測定モード変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoRegularMeasureStandardMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Selecting the standard regular-measurement mode is treated as a network tab edit
                // under the blnTabNetWorkSetup gate.
                if (blnTabNetWorkSetup)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        /// <summary>
        /// Light regular-measurement mode changed; it follows the same network tab gate as the
        /// standard mode handler, so toggling either radio button only sets EditFlg.
        /// </summary>
        private void rdoRegularMeasureLightMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnTabNetWorkSetup)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion

        #region 単位設定

        /// <summary>
        /// MDI単位の確定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetUnit_Click(object sender, EventArgs e)
        {
            // Validates, checks the Modbus model correspondence when needed, confirms with the
            // user and then writes unit information. Afterwards it refreshes the remaining-unit
            // count, requests a reload and reapplies communication parameters. MainForm.SettingFlg
            // is raised before validation and lowered in finally, so every exit path releases it.
            try
            {
                // 単位設定処理開始
                ((MainForm)this.MdiParent).SettingFlg = true;

                // 入力チェック
                if (!EntryCk_Unit())
                {
                    // A return inside the try still runs the finally block, so the cursor, the tab
                    // control and SettingFlg are restored even when validation fails.
                    return;
                }

                // 入力おさえる
                tctrlEnvSetup.Enabled = false;

                // A stored PROTOCOL of "0" skips the model check. Any other value in the KMNet
                // BASE table makes the configured units' models be checked against the Modbus
                // correspondence table before anything is saved.
                if (Program.SettingData.
                    KMNet.Tables["BASE"].
                    Rows[0]["PROTOCOL"].ToString() !=
                    "0")
                {
                    // ①通信種類＝"Modbus-TCP/IP"または"Modbus RTU/ASCII"を選択している場合、
                    // ｸﾞﾛｰﾊﾞﾙｾｯﾄの 型式(設定値) が、モデル(*1)対応表に合致しない場合、
                    // 警告を表示する（当該単位数分）。
                    string[] strMachineName = getModbusCorrespondingModelUnit();
                    // getModbusCorrespondingModelUnit returns null when nothing mismatches.
                    // Otherwise the returned machine names are passed into MEB20008 and saving
                    // stops before any file is written.
                    if (strMachineName != null)
                    {
                        DispMsg("MEB20008", strMachineName);
                        return;
                    }
                }
                // 再設定を促す確認メッセージ
                if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing ||
                    Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing ||
                    Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                {
                    // When any of measurement, summary or interrupt processing is not
                    // UnProcessing, the MQZ00006 confirmation is used. CommunicationWatch is
                    // called only after the user agrees, before the unit data is written.
                    if (DispMsg("MQZ00006") == DialogResult.No)
                    {
                        return;
                    }
                    CommunicationWatch();
                }
                else
                {
                    // With all three communication states idle, the MQZ00007 confirmation is shown
                    // instead and CommunicationWatch is not called.
                    if (DispMsg("MQZ00007") == DialogResult.No)
                    {
                        return;
                    }
                }
                // The wait cursor covers writing, the reload request and SetCommParam, which run
                // synchronously on the UI thread.
                Cursor = Cursors.WaitCursor;

                // 単位情報書出し
                WriteUnit();

                //残り単位数の取得
                int nullCount = 0;
                // Counts blank unit names from index 1 upward, so entry 0 of kmUnitInfoList is
                // never counted. For example, if three of the entries from index 1 onward have
                // empty names, lblUnitRestValue shows 3. The count runs after WriteUnit, so it
                // reflects the saved state.
                for (int i = 1; i < kmUnitInfoList.Length; i++)
                {
                    if (kmUnitInfoList[i].UnitName.Length == 0)
                    {
                        nullCount++;
                    }
                }
                // The remaining-unit label is updated only on a successful save, not while the
                // user is editing.
                lblUnitRestValue.Text = nullCount.ToString();

                // 再読み込み要求書出し
                SetReload();

                // CommParamの設定
                Program.CommManager.SetCommParam();

                //編集フラグのクリア
                EditClear(CurrentTabIndex.Unit);

                // The cursor is reset before the success dialog so the message box is not shown
                // under a wait cursor; finally resets it again for exception paths.
                Cursor = Cursors.Default;

                //保存に成功したメッセージ
                DispMsg("MIZ00001");
            }
            catch (Exception ex)
            {
                // Errors from validation, writing or SetCommParam all end here; the finally block
                // then re-enables the tab control and clears SettingFlg.
                ExceptionHandling(ex);
            }
            finally
            {
                // Restores the cursor and input on every exit, including the early returns after a
                // declined confirmation.
                Cursor = Cursors.Default;
                tctrlEnvSetup.Enabled = true;
                ((MainForm)(this.MdiParent)).SettingFlg = false;
            }
        }

        /// <summary>
        /// 単位割付の実行ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSetUnit_Click(object sender, EventArgs e)
        {
            // Bulk-assigns unit name, kind, target flag and Ether unit to a range of unit numbers.
            // It changes only the in-memory kmUnitInfoList and sets EditFlg; nothing is written
            // until the unit confirm button is pressed.
            try
            {
                //単位番号の入力チェック
                if (txtUnitAreaUnit.Text.Length == 0)
                {
                    // An empty range field is rejected with MEB20001 and focus returns to the
                    // field.
                    DispMsg("MEB20001");
                    txtUnitAreaUnit.Focus();
                    return;
                }

                //単位番号の指定が不正な場合
                int[] areaNos;
                // GetAreaNos turns the entered text into unit numbers and returns false for an
                // invalid specification. The numbers it returns are used directly as indices into
                // kmUnitInfoList.
                if (!GetAreaNos(txtUnitAreaUnit.Text, out areaNos))
                {
                    DispMsg("MEB20002");
                    txtUnitAreaUnit.Focus();
                    return;
                }

                //処理の確認メッセージ
                if (DispMsg("MQB20001") == DialogResult.No)
                {
                    return;
                }

                //単位名の取得
                string unitName = txtAllSetUnitName.Text;

                // MDI単位区分
                string machineType;
                // Selected index 0 (the first item) or -1 (no selection) in the kind combo both
                // mean no machine type, stored as an empty string.
                if (cmbAllSetUnitKind.SelectedIndex <= 0)
                {
                    machineType = string.Empty;
                }
                else
                {
                    machineType = cmbAllSetUnitKind.KMSelectedValue.ToString();
                }

                //割付対象かどうか
                bool targetFlg = false;
                // The target flag mirrors chkAllSetObject and is applied to every unit in the
                // range, so the bulk edit can also clear it.
                if (chkAllSetObject.Checked)
                {
                    targetFlg = true;
                }

                //Ether選択機番の取得
                string etherUnit;
                // As with the kind combo, index 0 or no selection stores an empty Ether unit.
                if (cmbAllSetEtherUnit.SelectedIndex <= 0)
                {
                    etherUnit = string.Empty;
                }
                else
                {
                    etherUnit = cmbAllSetEtherUnit.KMSelectedValue.ToString();
                }

                //抽出した番地の単位一括編集
                for (int i = 0; i < areaNos.Length; i++)
                {
                    //削除フラグをクリア
                    kmUnitInfoList[areaNos[i]].DeleteFlg = false;

                    //割付対象かどうか
                    kmUnitInfoList[areaNos[i]].TargetFlg = targetFlg;

                    //単位名
                    if (unitName.Length == 0)
                    {
                        // An empty name is stored unchanged, so a bulk edit with a blank name
                        // clears the names of all units in the range.
                        kmUnitInfoList[areaNos[i]].UnitName = unitName;
                    }
                    else
                    {
                        // A non-empty name gets the unit number appended, padded to at least two
                        // digits by D2. Base name "Line" on unit 5 gives "Line05", on unit 12
                        // gives "Line12", and on unit 123 gives "Line123".
                        kmUnitInfoList[areaNos[i]].UnitName = unitName
                                                  + string.Format("{0:D2}", areaNos[i]);
                    }

                    //MDI単位区分
                    kmUnitInfoList[areaNos[i]].MachineType = machineType;

                    //Ether選択機番
                    kmUnitInfoList[areaNos[i]].EtherUnit = etherUnit;

                    //編集フラグのセット
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through the loop leaves earlier units in the range already
                // edited.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 単位名変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmUnitInfo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A unit information change marks the unit tab as edited only while blnTabUnit is
                // true.
                if (blnTabUnit)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion

        #region グループ番号設定

        /// <summary>
        /// MDIグループの確定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetGroup_Click(object sender, EventArgs e)
        {
            // Saves the group settings with the same validation, confirmation and SettingFlg
            // handling as the unit confirm. Here EditClear runs before SetReload and SetCommParam,
            // and the group controls are reinitialised after the success message.
            try
            {
                // グループ情報設定処理開始
                ((MainForm)(this.MdiParent)).SettingFlg = true;

                //入力チェック
                if (!EntryCk_Group())
                {
                    // A failed group entry check returns before the tab control is disabled;
                    // finally still lowers SettingFlg.
                    return;
                }

                // 入力おさえる
                tctrlEnvSetup.Enabled = false;

                // 再設定を促す確認メッセージ
                if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing ||
                    Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing ||
                    Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                {
                    // With communication running, MQZ00002 is asked and CommunicationWatch is
                    // called only on agreement.
                    if (DispMsg("MQZ00002") == DialogResult.No)
                    {
                        return;
                    }
                    CommunicationWatch();
                }
                else
                {
                    // Idle communication uses the MQZ00001 confirmation, the same message the file
                    // output confirm uses.
                    if (DispMsg("MQZ00001") == DialogResult.No)
                    {
                        return;
                    }
                }
                // The wait cursor is shown only once the user has agreed; the declined paths never
                // show it.
                Cursor = Cursors.WaitCursor;
                //グループ設定の書き込み
                WriteGroup();

                //編集フラグのクリア
                EditClear(CurrentTabIndex.Group);

                // 再読み込み要求書出し
                SetReload();

                // CommParamの設定
                Program.CommManager.SetCommParam();

                // The cursor is reset before the success message, which is followed by
                // InitControls(CurrentTabIndex.Group) to reload the tab from the saved state.
                Cursor = Cursors.Default;

                //保存に成功したメッセージ
                DispMsg("MIZ00001");

                // コントロールの初期化
                InitControls(CurrentTabIndex.Group);
            }
            catch (Exception ex)
            {
                // If writing fails, InitControls is skipped, so the tab keeps the user's unsaved
                // edits.
                ExceptionHandling(ex);
            }
            finally
            {
                // Re-enables the tab control and restores the cursor on every path, including the
                // declined confirmations.
                Cursor = Cursors.Default;
                tctrlEnvSetup.Enabled = true;
                ((MainForm)(this.MdiParent)).SettingFlg = false;
            }
        }

        /// <summary>
        /// 単位番号の一括指定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSetGroup_Click(object sender, EventArgs e)
        {
            // Replaces the group number for a range of unit numbers in kmUnitGroupingList. Like
            // the unit bulk edit, it changes only memory and leaves writing to the group confirm
            // button.
            try
            {
                //単位番号の入力チェック
                if (txtUnitAreaGroup.Text.Length == 0)
                {
                    // An empty range field is rejected with MEB30001 before any parsing.
                    DispMsg("MEB30001");
                    txtUnitAreaGroup.Focus();
                    return;
                }

                //単位番号の指定が不正な場合
                int[] areaNos;
                // The same GetAreaNos parsing as the unit bulk edit, with group-specific messages.
                if (!GetAreaNos(txtUnitAreaGroup.Text, out areaNos))
                {
                    DispMsg("MEB30002");
                    txtUnitAreaGroup.Focus();
                    return;
                }

                //処理の確認メッセージ
                if (DispMsg("MQB30001") == DialogResult.No)
                {
                    return;
                }

                //グループ番号の取得
                string groupNo;
                // Index 0 or no selection in the group number combo gives an empty group number,
                // which clears groups in the range.
                if (cmbGroupNoGroup.SelectedIndex <= 0)
                {
                    groupNo = string.Empty;
                }
                else
                {
                    groupNo = cmbGroupNoGroup.KMSelectedValue.ToString();
                }

                //グループ情報の編集
                //ループ終了の為　該当するまで行う
                int groupInfoMax = 0;
                // areaNos and kmUnitGroupingList are walked together with a shared index,
                // groupInfoMax, that never moves back, so the walk relies on both being in
                // ascending unit number order. Each requested number either matches the next
                // grouping entry, is passed over when it is below the current entry's UnitNo, or
                // pushes the index past smaller entries.
                for (int i = 0; i < areaNos.Length; i++)
                {

                    //一致するユニットナンバー
                    while (groupInfoMax < kmUnitGroupingList.Length)
                    {
                        // On a match, only that entry's GroupNo is rewritten, and the index moves
                        // on so the next requested number starts from the following entry.
                        if (areaNos[i] == kmUnitGroupingList[groupInfoMax].UnitNo)
                        {
                            //対象ユニットナンバーのグループ番号
                            string group = kmUnitGroupingList[groupInfoMax].GroupNo;

                            //[','] 文字列分割
                            string[] groups = group.Split(',');

                            //登録されているグループの個数分繰り返す
                            string str = "";
                            // The stored GroupNo keeps its number of comma-separated slots, but
                            // every slot gets the chosen group. For example, "1,3" with group "2"
                            // becomes "2,2", "4" becomes "2", and "1,3" with an empty choice
                            // becomes ",".
                            for (int j = 0; j < groups.Length; j++)
                            {
                                if (j != 0)
                                {
                                    str += ",";
                                }
                                str += groupNo;
                            }
                            // Writes the rebuilt string back into the grouping entry.
                            kmUnitGroupingList[groupInfoMax].GroupNo = str;

                            //配列位置を加算
                            groupInfoMax++;

                            //ブレイク
                            break;
                        }


                        // A requested number smaller than the current entry's UnitNo has no
                        // grouping entry. The index is left in place so the next requested number
                        // is compared from here.
                        if (areaNos[i] < kmUnitGroupingList[groupInfoMax].UnitNo)
                        {
                            //ブレイク
                            break;
                        }
                        //配列位置を加算
                        groupInfoMax++;
                    }
                    //break用if文
                    if (groupInfoMax >= kmUnitGroupingList.Length)
                    {
                        // Once every grouping entry has been passed, no remaining requested number
                        // can match, so the outer loop stops.
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception part-way through leaves earlier grouping entries already rewritten.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// グループ名変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmGroupInfo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A group name edit marks the group tab as edited, gated by blnTabGroup.
                if (blnTabGroup)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// グループ情報変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmGrouping_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A grouping change uses the same blnTabGroup gate as the group name handler.
                if (blnTabGroup)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion

        #region ファイル出力
        /// <summary>
        /// 参照ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReference_Click(object sender, EventArgs e)
        {
            // Lets the user pick the output folder; only an OK result changes txtOutput, which in
            // turn fires txtOutput_TextChanged.
            try
            {
                // The dialog title is taken from the IDB40010 language resource, so it follows the
                // current display language.
                LanguageDefineStorage strgLanguage = LanguageDefineStorage.GetInstance();
                ResourceData data = strgLanguage.GetResource("IDB40010");
                //フォルダダイアログ
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                //フォルダダイアログタイトルを指定
                dlg.Description = data.Value;
                //ダイアログを開いたときに、このフォルダをデフォルトに指定
                if (Directory.Exists(txtOutput.Text))
                {
                    // Starts browsing at the current output folder when it exists on disk.
                    dlg.SelectedPath = txtOutput.Text;
                }
                else
                {
                    // Otherwise browsing starts at the user's Personal (documents) folder.
                    dlg.SelectedPath = Environment.GetFolderPath(
                                           Environment.SpecialFolder.Personal);
                }

                //OKボタンがクリックされたとき、選択されたフォルダを表示する
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Assigning the text raises TextChanged, which sets EditFlg when the file
                    // output tab flag is set.
                    txtOutput.Text = dlg.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// ファイル出力設定の確定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Saves the file output settings. Unlike the unit, group and terminal confirms, it
            // neither touches SettingFlg nor disables the tab control, and it does not request a
            // reload or call SetCommParam.
            try
            {
                //入力チェック
                if (!EntryCk_FileOutput())
                {
                    // EntryCk_FileOutput is responsible for reporting its own error before this
                    // returns.
                    return;
                }

                //出力設定の確定しますか
                if (DispMsg("MQZ00001") == DialogResult.No)
                {
                    // MQZ00001 is the same confirmation the group save uses when communication is
                    // idle.
                    return;
                }

                // The wait cursor covers only WriteFileOutput.
                Cursor = Cursors.WaitCursor;

                //ファイル出力設定の書き込み
                WriteFileOutput();

                //編集フラグのクリア
                EditClear(CurrentTabIndex.FileOutput);

                // Reset before the success dialog; finally covers exceptions.
                Cursor = Cursors.Default;

                //保存に成功したメッセージ
                DispMsg("MIZ00001");

            }
            catch (Exception ex)
            {
                // A write failure skips EditClear, so the tab still counts as edited.
                ExceptionHandling(ex);
            }
            finally
            {
                // Only the cursor needs restoring here because no other UI state was changed.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 出更新の記録有りチェックボックスチェック状態が変更された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkFileOutput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The edit flag is set only under the file output tab gate, but the enabling below
                // happens on every change, so the controls also follow the checkbox when it is set
                // by code.
                if (blnTabFileOutput)
                {
                    EditFlg = true;
                }

                //ファイル出力設定の出力タイミング、出力先フォルダ、参照ボタンの
                //利用可否を切り替える
                if (!chkFileOutput.Checked)
                {
                    // With output turned off, the timing, folder and browse controls are disabled
                    // so they cannot be edited.
                    cmbTiming.Enabled = false;
                    txtOutput.Enabled = false;
                    btnReference.Enabled = false;
                }
                else
                {
                    // Turning output back on re-enables the three controls, keeping their values.
                    cmbTiming.Enabled = true;
                    txtOutput.Enabled = true;
                    btnReference.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 出力タイミングコンボボックスが変更された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTiming_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The output timing selection is a file output tab edit when blnTabFileOutput is
                // true.
                if (blnTabFileOutput)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 出力先テキストボックスが変更された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOutput_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Typed edits and folder choices from the browse dialog both arrive here and set
                // EditFlg under the file output gate.
                if (blnTabFileOutput)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region 割込み読出し実行
        /// <summary>
        /// 通信状態フォームのダブルクリックが発生した場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmComStateInfo_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // While an interrupt read is Processing, the double click is refused with
                // MEB50001.
                if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.Processing)
                {
                    DispMsg("MEB50001");
                    return;
                }
                else
                {
                    // Otherwise the tab control switches to index 2.
                    tctrlEnvSetup.SelectedIndex = 2;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 実行ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestStart_Click(object sender, EventArgs e)
        {
            try
            {
                // ParentForm is cast with as, so frm is null when the form is not hosted by a
                // MainForm.
                MainForm frm = (this.ParentForm as MainForm);

                // When MeasureCheck reports measurement activity, the user is asked with MQB50002
                // and measurement is stopped through MeasureWaitStop before the test can start.
                if (frm.MeasureCheck())
                {
                    //試験結果表示中
                    if (DispMsg("MQB50002") == DialogResult.No)
                    {
                        return;
                    }

                    //測定停止
                    frm.MeasureWaitStop();
                }
                else
                {
                    //表示メッセージ
                    //割込み読出し実行の開始をしますか？
                    if (DispMsg("MQB50001") == DialogResult.No)
                    {
                        return;
                    }
                }

                // The test starts only from UnProcessing; any other interrupt state reaches
                // MEB50002 without starting the timers.
                if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.UnProcessing)
                {
                    ((MainForm)(this.MdiParent)).InterruptMsgId = "MEB50003";

                    // ボタンの切り替え
                    btnTestStart.Enabled = false;
                    // Only the stop button stays usable while the test runs, and the status label
                    // is made visible for the blinking timer.
                    btnTestStop.Enabled = true;
                    lblTestSts.Visible = true;

                    // The completion message defaults to the end message; btnTestStop_Click
                    // replaces it with the cancel message.
                    commTestMsgId = COMM_TEST_MSG_ID_END;

                    // タイマ開始
                    timer.Enabled = true;
                    // timer drives the test and collects the result, while commTestExecDispTimer
                    // only makes the status label blink; timer_Tick stops both.
                    commTestExecDispTimer.Enabled = true;

                }
                else
                {
                    //実行中
                    //割込み読出し実行中は、実行を開始できません。
                    DispMsg("MEB50002");
                    // The start button stays enabled on this path because no button state has
                    // changed yet.
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 中止ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestStop_Click(object sender, EventArgs e)
        {
            //割込み読出し実行の中止をしますか？
            if (DispMsg("MQB50004") == DialogResult.No)
            {
                // Declining leaves the test running and the stop button enabled.
                return;
            }

            // The stop button is disabled at once so a second press cannot repeat the request.
            btnTestStop.Enabled = false;
            if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.Processing)
            {
                // Cancellation is only requested through ExecCancel while the interrupt read is
                // Processing; the timer still reports the outcome on its next idle tick.
                Program.CommManager.ExecCancel = true;
                // The final dialog from timer_Tick will show the cancel message instead of the end
                // message.
                commTestMsgId = COMM_TEST_MSG_ID_CANCEL;
            }
        }

        /// <summary>
        /// タイマーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Runs in two phases, acting only on ticks where the interrupt state is not
            // Processing. The first such tick calls ExecInterruptTest and sets
            // blnInterruptCommunicationFlg. A later one redraws the result panel, stops both
            // timers, shows commTestMsgId and restores the buttons.
            try
            {
                // Ticks that find the state Processing do nothing and wait for the next tick.
                if (Program.CommManager.InterruptState != CommunicationConfig.ProcessState.Processing)
                {

                    // 割込み読出し未実施
                    if (blnInterruptCommunicationFlg == false)
                    {

                        // The returned success value is not used for the message; commTestMsgId
                        // decides which message is shown.
                        bool isSuccess = false;

                        //割込み読出し実行
                        isSuccess = Program.CommManager.ExecInterruptTest();

                        // 割込み読出し実行済み
                        blnInterruptCommunicationFlg = true;
                    }
                    else
                    {

                        //既存のグラフを閉じる
                        pnlMainFrame.Controls.Clear();

                        //通信状態表示
                        SetCommStateInformation(Program.SettingData.KMInf);

                        //割込み読出し実行結果を表示
                        DisplayInterruptTestResult();

                        // タイマ停止
                        timer.Enabled = false;

                        // The blink timer is stopped together with the main timer, and the status
                        // label is hidden.
                        commTestExecDispTimer.Enabled = false;

                        // The label may be left with swapped colours by the blinking; it is only
                        // hidden here.
                        lblTestSts.Visible = false;

                        //割込み読出し実行が完了
                        DispMsg(commTestMsgId);
                        ((MainForm)(this.MdiParent)).InterruptMsgId = string.Empty;

                        // ボタンの切り替え
                        btnTestStart.Enabled = true;
                        // The stop button is disabled again and the flag reset below lets the next
                        // start run a fresh test.
                        btnTestStop.Enabled = false;

                        // フラグを初期化
                        blnInterruptCommunicationFlg = false;

                    }

                }

            }
            catch (Exception ex)
            {
                // タイマ停止
                timer.Enabled = false;
                ((MainForm)(this.MdiParent)).InterruptMsgId = string.Empty;

                // ボタンの切り替え
                btnTestStart.Enabled = true;

                // フラグを初期化
                blnInterruptCommunicationFlg = false;

                // On an error, the main timer is stopped and the flag is reset so a new test can
                // start. The blink timer is left running and the stop button keeps its state.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Each tick swaps the status label's background and text colours, so the label blinks
        /// while the interrupt test runs.
        /// </summary>
        private void commTestExecDispTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Both colours are read before either is assigned; assigning first would lose one
                // of them.
                Color tmp = lblTestSts.BackColor;
                Color tmp2 = lblTestSts.ForeColor;
                lblTestSts.BackColor = tmp2;
                lblTestSts.ForeColor = tmp;
            }
            catch (Exception ee)
            {
                // Any failure is only logged, and the blink timer is stopped so it does not fail
                // on every tick.
                LogOutput.Err(ee);
                commTestExecDispTimer.Enabled = false;
                return;
            }
        }

        #endregion

        #region アプリ設定

        /// <summary>
        /// アプリ設定を確定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetApp_Click(object sender, EventArgs e)
        {
            // Saves application settings. When CheckRegMeasureStopForAppSetting reports a language
            // or date format change, everything is rewritten and communication parameters are
            // reapplied. Otherwise only the permissible time is saved, so running communication is
            // not disturbed.
            try
            {
                // Here the wait cursor is shown before the confirmations, so the message boxes
                // appear while it is set.
                Cursor = Cursors.WaitCursor;

                // 入力おさえる
                tctrlEnvSetup.Enabled = false;

                //定周期測定を停止するための確認メッセージ
                if (CheckRegMeasureStopForAppSetting())
                {
                    // The same three communication states as the other confirms choose between
                    // MQZ00005 with CommunicationWatch and the idle MQZ00004 message.
                    if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing ||
                        Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing ||
                        Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                    {
                        // Declining returns through finally, which restores the cursor and tab
                        // control; nothing has been written yet.
                        if (DispMsg("MQZ00005") == DialogResult.No)
                        {
                            return;
                        }
                        // Called only when communication is active and the user has agreed, before
                        // any write.
                        CommunicationWatch();
                    }
                    else
                    {
                        // With communication idle, only the idle confirmation is needed.
                        if (DispMsg("MQZ00004") == DialogResult.No)
                        {
                            return;
                        }
                    }

                    //日付フォーマット書き込み
                    SetDate();

                    //許容時間書き込み
                    SetPermissibleTime();

                    //言語設定書き込み
                    SetLanguage();

                    //再読み込みファイル書き込み
                    SetReload();

                    // CommParamの設定
                    Program.CommManager.SetCommParam();

                    // ログの日付フォーマットを再設定
                    LogOutput.SetDateFormat(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString());				// ログ設定日付の設定
                }
                else
                {
                    //定周期測定を停止せずに定周期測定に影響を受けない設定をするか確認
                    if (DispMsg("MQZ00004") == DialogResult.No)
                    {
                        // MQZ00004 is also shown on this branch, and only the permissible time is
                        // written after it.
                        return;
                    }

                    //許容時間書き込み
                    SetPermissibleTime();
                }

                //編集フラグのクリア
                EditClear(CurrentTabIndex.AppSetting);

                // メッセージを表示
                DispMsg("MIZ00001");			// 設定が正常に終了しました

            }
            catch (Exception ex)
            {
                // An exception skips EditClear and the success message, leaving the tab marked as
                // edited.
                ExceptionHandling(ex);
            }
            finally
            {
                // 入力解除
                Cursor = Cursors.Default;
                // finally restores the cursor and tab control for every exit.
                tctrlEnvSetup.Enabled = true;
            }
        }

        /// <summary>
        /// 定周期測定の値を元に設定後の定周期測定停止するか確認
        /// </summary>
        /// <returns></returns>
        private bool CheckRegMeasureStopForAppSetting()
        {
            // Returns true when the selected language or date format differs from what KMInf
            // APP_SETTINGS holds; in that case the save path that stops and resets communication
            // is taken.
            string langString = string.Empty;
            // Combo indices follow LanguageIndex order, so 1 to 5 map to explicit codes.
            switch ((int)cmbLanguage.SelectedIndex)
            {
                case (int)LanguageIndex.en:
                    langString = LANGUAGE_CODE_EN;
                    break;
                case (int)LanguageIndex.ja:
                    langString = LANGUAGE_CODE_JA;
                    break;
                case (int)LanguageIndex.ko:
                    langString = LANGUAGE_CODE_KO;
                    break;
                case (int)LanguageIndex.zh_cn:
                    langString = LANGUAGE_CODE_ZH_CH;
                    break;
                case (int)LanguageIndex.zh_tw:
                    langString = LANGUAGE_CODE_ZH_TW;
                    break;
                default:
                    // Index 0 (auto) and any unmapped index, including -1 for no selection, fall
                    // to the auto code.
                    langString = LANGUAGE_CODE_AUTO;
                    break;
            }

            //言語が変更されている場合
            if (langString != Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["LANGUAGE"].ToString())
            {
                // A language change alone is enough to require the full save path.
                return true;
            }

            // The selected date text is escaped by GetReplaceDate before comparing, because the
            // stored DAY_FORMAT holds the escaped form.
            string day_type = cmbDateFormat.SelectedItem.ToString();
            if (GetReplaceDate(day_type) != Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString())
            {
                return true;
            }
            // Neither value differs, so only settings that regular measurement does not depend on
            // have changed.
            return false;
        }

        /// <summary>
        /// 言語設定を書き込み
        /// </summary>
        private void SetLanguage()
        {
            // Uses the same index-to-code mapping as CheckRegMeasureStopForAppSetting, so the
            // value written matches the one compared there.
            string langString = string.Empty;

            //言語の種類の取得
            switch ((int)cmbLanguage.SelectedIndex)
            {
                case (int)LanguageIndex.en:
                    langString = LANGUAGE_CODE_EN;
                    break;
                case (int)LanguageIndex.ja:
                    langString = LANGUAGE_CODE_JA;
                    break;
                case (int)LanguageIndex.ko:
                    langString = LANGUAGE_CODE_KO;
                    break;
                case (int)LanguageIndex.zh_cn:
                    langString = LANGUAGE_CODE_ZH_CH;
                    break;
                case (int)LanguageIndex.zh_tw:
                    langString = LANGUAGE_CODE_ZH_TW;
                    break;
                default:
                    langString = LANGUAGE_CODE_AUTO;
                    break;
            }

            // 書き込みのため、言語をちゃんと設定できているか判定する

            // 設定ファイル管理クラスを取得
            FileController fileController = FileController.GetInstance(1);

            // 変更前の言語取得
            string mbeforLocale = fileController.Locale;

            // 選択した言語の設定
            fileController.Locale = langString;
            // After Locale is set, the Lang config file path is resolved for the new locale; the
            // existence check below relies on this path.
            string filepath = fileController.GetConfigFileInstance(FileController.ConfigKind.Lang)
                                                .FilePath;

            // 選択した言語が設定できない、または、ファイルが存在しなければ、変更を行わない
            if (!fileController.Locale.Equals(langString.Substring(0, fileController.Locale.Length)) && !langString.Equals(LANGUAGE_CODE_AUTO))
            {
                //MEB60001	共通フォルダ内に、言語設定ファイルが存在しないため、言語を変更できませんでした。
                this.DispMsg("MEB60001");
                // When the locale FileController accepted does not match the start of the
                // requested code (and auto was not chosen), MEB60001 is shown and the previous
                // locale is restored, so nothing is written.
                fileController.Locale = mbeforLocale;
                return;
            }
            // Even an accepted locale is rejected when its language file is missing; the previous
            // locale is restored in the same way.
            if (!File.Exists(filepath))
            {
                //MEB60001	共通フォルダ内に、言語設定ファイルが存在しないため、言語を変更できませんでした。
                this.DispMsg("MEB60001");
                fileController.Locale = mbeforLocale;
                return;
            }


            // 共通ini「APP_SETTINGS」の「LANGUAGE」に書出し
            // 設定ファイル管理クラスから書込用クラスを取得
            AbstractFileReadWriter writer = fileController.GetConfigFileInstance(
                                                    FileController.ConfigKind.KMInf);

            // iniファイルへの書込み
            writer.WriteAppoint("APP_SETTINGS", "LANGUAGE", langString);

            // ResourceData.iniのリロード
            LanguageDefineStorage.ReloadInstance();

            // 画面の言語表示切り替え
            this.ControlLangageSetting(this);
            // After ResourceData is reloaded, the form's controls are relabelled, controls are
            // reinitialised from the form's Tag, and InitLanguage reapplies the language-dependent
            // parts, so this form switches language at once.
            InitControl(this, this.Tag.ToString());
            InitLanguage();

            // 親フォームが存在している(メニュー)場合
            MainForm form = this.ParentForm as MainForm;
            // The parent is refreshed only when the form is hosted by a MainForm, so its menus
            // follow the new language too.
            if (form != null)
            {
                // リロードする
                form.ReloadDisplayLanguage();
            }
        }

        /// <summary>
        /// 日付フォーマットを設定
        /// </summary>
        private void SetDate()
        {
            //日付の取得
            string sDate = cmbDateFormat.SelectedItem.ToString();
            // The month format is taken from MONTH_FORMAT_KIND row 0 at the same column index as
            // the selected date format, so the two formats stay paired by position.
            string sMonth = Program.SettingData.KMInf.
                Tables["MONTH_FORMAT_KIND"].Rows[0][cmbDateFormat.SelectedIndex].ToString();
            // Both formats are escaped before writing so their separators survive in the ini file.
            sDate = GetReplaceDate(sDate);
            sMonth = GetReplaceDate(sMonth);

            // 設定ファイルの書込み用のクラスを取得
            FileController fileController = FileController.GetInstance(1); ;
            // Both keys go to APP_SETTINGS in the KMInf config through the writer from
            // FileController instance 1.
            AbstractFileReadWriter writer = fileController.GetConfigFileInstance(
                    FileController.ConfigKind.KMInf);

            // iniファイルに日付フォーマットを書込み
            writer.WriteAppoint(
                "APP_SETTINGS",
                "DAY_FORMAT",
                sDate);
            // MONTH_FORMAT is written right after DAY_FORMAT, so an exception between them leaves
            // only the day format updated.
            writer.WriteAppoint(
                "APP_SETTINGS",
                "MONTH_FORMAT",
                sMonth);
        }

        /// <summary>
        /// 区切り文字をそのままiniファイルに保存できないための措置
        /// </summary>
        /// <param name="date">日付表記名</param>
        /// <returns>保存イニシャル</returns>
        private string GetReplaceDate(string date)
        {
            // Each separator is wrapped in single quotes, so "yyyy/MM/dd" becomes "yyyy'/'MM'/'dd"
            // and "dd.MM.yyyy" becomes "dd'.'MM'.'yyyy"; other characters are unchanged.
            date = date.Replace("/", "'/'");
            date = date.Replace("-", "'-'");
            date = date.Replace(".", "'.'");
            return date;
        }

        /// <summary>
        /// 許容時間書き込み
        /// </summary>
        private void SetPermissibleTime()
        {
            // 設定ファイルの書込み用のクラスを取得
            FileController fileController = FileController.GetInstance(1);
            // The value is written both to the ini file and to the in-memory SETTING_TIME row, so
            // later code reading Program.SettingData sees the new permissible time without a
            // reload.
            AbstractFileReadWriter writer = fileController.GetConfigFileInstance(
                    FileController.ConfigKind.KMInf);

            // ファイルに書込み
            writer.WriteAppoint(
                "SETTING_TIME",
                "PERMISSIBLE_TIME",
                this.numTimeDifference.Value.ToString());

            // 許容時間の値を再設定する

            Program.SettingData.KMInf.Tables["SETTING_TIME"].Rows[0]["PERMISSIBLE_TIME"] =
                numTimeDifference.Value.ToString();
        }

        /// <summary>
        /// 言語設定変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A language selection change counts as an application settings edit only while
                // blnTabAppSetting is true.
                if (blnTabAppSetting)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 日付フォーマット変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A date format change is gated the same way and later decides, together with the
                // language, which save path btnSetApp_Click takes.
                if (blnTabAppSetting)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 許容時間変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numTimeDifference_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A permissible time change marks the application tab as edited; it is the one
                // setting saved on both save paths.
                if (blnTabAppSetting)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// グラフ軸温度単位変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbCentigrade_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The graph temperature unit radio button shares the application tab gate.
                if (blnTabAppSetting)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion
        #region 端末名設定

        /// <summary>
        /// グローバルセット端末名の確定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetTerminal_Click(object sender, EventArgs e)
        {
            // Saves terminal names using the same sequence as the unit confirm: SettingFlg held,
            // entry check, Modbus model check for non-zero protocols, communication-aware
            // confirmation, write, reload request, SetCommParam and EditClear.
            try
            {
                // 端末名設定処理開始
                ((MainForm)(this.MdiParent)).SettingFlg = true;

                // 入力チェック
                if (!EntryCk_TerminalName())
                {
                    // finally still lowers SettingFlg and re-enables the tab control after this
                    // early return.
                    return;
                }

                // 入力おさえる
                tctrlEnvSetup.Enabled = false;

                // As in the unit save, only a PROTOCOL other than "0" triggers the model
                // correspondence check.
                if (Program.SettingData.
                    KMNet.Tables["BASE"].
                    Rows[0]["PROTOCOL"].ToString() !=
                    "0")
                {
                    // ①通信種類＝"Modbus-TCP/IP"または"Modbus RTU/ASCII"を選択している場合、
                    // ｸﾞﾛｰﾊﾞﾙｾｯﾄの 型式(設定値) が、モデル(*1)対応表に合致しない場合、
                    // 警告を表示する（当該単位数分）。
                    string[] strMachineName = getModbusCorrespondingModelUnit();
                    // Mismatching machine names stop the save with MEB20008 before anything is
                    // written.
                    if (strMachineName != null)
                    {
                        DispMsg("MEB20008", strMachineName);
                        return;
                    }
                }
                // 再設定を促す確認メッセージ
                if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing ||
                    Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing ||
                    Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                {
                    // Active communication requires MQZ00006 and then CommunicationWatch before
                    // writing.
                    if (DispMsg("MQZ00006") == DialogResult.No)
                    {
                        return;
                    }
                    CommunicationWatch();
                }
                else
                {
                    // Idle communication only needs the MQZ00007 confirmation.
                    if (DispMsg("MQZ00007") == DialogResult.No)
                    {
                        return;
                    }
                }
                // The wait cursor covers writing, the reload request and SetCommParam.
                Cursor = Cursors.WaitCursor;

                // 端末名情報書出し
                WriteTerminalName();

                // 再読み込み要求書出し
                SetReload();

                // CommParamの設定
                Program.CommManager.SetCommParam();

                //編集フラグのクリア
                EditClear(CurrentTabIndex.TerminalName);

                // Reset before the success dialog; finally repeats it for exception paths.
                Cursor = Cursors.Default;

                //保存に成功したメッセージ
                DispMsg("MIZ00001");
            }
            catch (Exception ex)
            {
                // An exception leaves EditClear unreached, so the tab stays marked as edited.
                ExceptionHandling(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                // Input and SettingFlg are released on every exit path.
                tctrlEnvSetup.Enabled = true;
                ((MainForm)(this.MdiParent)).SettingFlg = false;
            }
        }


        /// <summary>
        /// 端末名情報変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmTerminalInfo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A terminal information change is gated by blnTabTarmnalName before setting
                // EditFlg.
                if (blnTabTarmnalName)
                {
                    EditFlg = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion
        #endregion
    }
}
