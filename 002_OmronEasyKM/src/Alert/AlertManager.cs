/*
 * Plays a looping alarm sound on a background thread while a communication or target-value error
 * persists. Other code sets AlertType, CommSts, TargetValueSts and Alarm, and the thread polls
 * these shared fields with no locking. Sound is played only while measurement is running, SOUND in
 * the ALERT settings table is on, and Alarm is true. The sound file depends on AlertType, and it
 * keeps playing while the matching state stays Err. AlertManagementStart starts the thread;
 * AlertManagementEnd clears the flags so the thread stops playing and exits, then restores the
 * saved alert state for a later start.
 */
using System;
using System.Threading;
using System.Media;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Communications;

namespace Omron.EasyKM.Alert {
    /// <summary>
    /// アラート管理クラス
    /// </summary>
    public class AlertManager {
        /// <summary>
        /// 状態種別列挙型
        /// </summary>
        public enum AlertKind {
            /// <summary>
            /// 通信エラー
            /// </summary>
            CommErr = 0,

            /// <summary>
            /// 目標値エラー
            /// </summary>
            TargetValueErr = 1,
        
            /// <summary>
            /// エラー無し
            /// </summary>
            None = 2,
        }

        /// <summary>
        /// 通信状態種別列挙型
        /// </summary>
        public enum CommState
        {
			/// <summary>
			/// NONE
			/// </summary>
			None = 0,

			/// <summary>
			/// エラー
			/// </summary>
			Err = 1
        }

        /// <summary>
        /// 目標値の状態種別列挙型
        /// </summary>
        public enum TargetValueState
        {
			/// <summary>
			/// NONE
			/// </summary>
			None = 0,
			
			/// <summary>
			/// エラー
			/// </summary>
			Err = 1
		 };

        /// <summary>
        /// 管理フラグ
        /// </summary>
        private bool _alertManagement;

        /// <summary>
        /// 音出力フラグ
        /// </summary>
        private bool _alarm;

        /// <summary>
        /// アラート種別
        /// </summary>
        private AlertKind _alertType;

        /// <summary>
        /// 監視間隔
        /// </summary>
        private int _watchInterval;

        /// <summary>
        /// 通信コントロール状態
        /// </summary>
        private CommState _commSts;

        /// <summary>
        /// 目標値コントロール状態
        /// </summary>
        private TargetValueState _targetValueSts;

        /// <summary>
        /// アラーム再生中フラグ
        /// </summary>
        private bool _alertThreadProcessing;

        /// <summary>
        /// アラーム再生中フラグゲッター
        /// </summary>
        public Boolean AlertThreadProcessing {
            // Becomes true when AlertManagementStart runs and false only at the very end of
            // AlertManagementEnd, after its 500 ms wait.
            get { return _alertThreadProcessing; }
        }

        /// <summary>
        /// 音出力フラグゲッター・セッター
        /// </summary>
        public Boolean Alarm {
            get { return _alarm; }
            set { this._alarm = value; }
        }

        /// <summary>
        /// アラート種別ゲッター・セッター
        /// </summary>
        public AlertKind AlertType {
            get { return this._alertType; }
            set { this._alertType = value; }
        }

        /// <summary>
        /// 監視間隔ゲッター・セッター(プロパティ)
        /// </summary>
        public Int32 WatchInterval {
            get { return this._watchInterval; }
            set { this._watchInterval = value; }
        }

        /// <summary>
        /// 通信コントロールステータスゲッター・セッター
        /// </summary>
        public CommState CommSts {
            get { return _commSts; }
            set { _commSts = value; }
        }
        /// <summary>
        /// 目標値コントロールステータスゲッター・セッター
        /// </summary>
        public TargetValueState TargetValueSts {
            get { return _targetValueSts; }
            set { _targetValueSts = value; }
        }

        /// <summary>
        /// アラーム状態監視スレッド
        /// </summary>
        private Thread thread;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AlertManager() {
            // Defaults: sound allowed, no alert and no error state, and polling every 1 second.
            this.Alarm = true;
            this.AlertType = AlertKind.None;
            this.CommSts = CommState.None;
            this.TargetValueSts = TargetValueState.None;
            this.WatchInterval = 1;
        }
        /// <summary>
        /// アラーム管理スレッド開始
        /// </summary>
        public void AlertManagementStart() {
            _alertManagement = true;

            // A new thread object is created only when none is held. AlertManagementEnd sets the
            // reference to null, so each start after an end gets a fresh thread.
            if (this.thread == null) {
                this.thread = new Thread(new ThreadStart(this.AlertManagementThread));
                this.thread.IsBackground = true;
            }
            _alertThreadProcessing = true;
            this.thread.Start();
        }
        /// <summary>
        /// アラーム管理スレッド終了
        /// </summary>
        public void AlertManagementEnd()
        {
            // 事前に情報を保持しておく
			CommState tmpCommSts = this.CommSts;
			TargetValueState tmpTargetValueSts = this.TargetValueSts;
			AlertKind tmpAlertType = this.AlertType;
			bool tmpIsAlarm = this.Alarm;

			// 音が流れているかもしれないのでステータスを止めておく
			this.CommSts = CommState.None;
			this.TargetValueSts = TargetValueState.None;
			this.AlertType = AlertKind.None;
			this.Alarm = false;
			_alertManagement = false;

			// The play loops check Alarm and the states every 100 ms, so 500 ms gives the thread
			// time to leave its loop and stop the player before the saved values come back.
			Thread.Sleep(500);

			// 保持した情報を格納
			this.CommSts = tmpCommSts;
			this.TargetValueSts = tmpTargetValueSts;
			this.AlertType = tmpAlertType;
			this.Alarm = tmpIsAlarm;
			// Dropping the reference also ends the old thread if a new start follows quickly: its
			// loop condition fails because it is no longer this.thread.
			this.thread = null;

			_alertThreadProcessing = false;
        }
        /// <summary>
        /// アラーム再生スレッド
        /// </summary>
        private void AlertManagementThread()
        {
			// These values are used only by this thread and are set up once each time it starts.
			Int32 interval = 0;		// 間隔[msec]
			Int32 soundInterval = 100;	// 音の間隔[msec]
			string soundFile = "";  // 再生ファイル

			SoundPlayer player = new SoundPlayer();
			bool playFlg = false;
			
			// WatchInterval is in seconds and is read only once, so a later change applies only
			// after a restart; the default of 1 gives 1000 ms between checks.
			interval = this.WatchInterval * 1000;

            // Both checks are needed: _alertManagement stops this thread after an end, and the
            // thread identity check stops an old thread after a restart has set _alertManagement
            // back to true.
            while (_alertManagement && Thread.CurrentThread == this.thread)
            {
				//このタイミングで条件とか色々判断して、アラームを鳴らす

                if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing &&
                    Program.SettingData.KMNet.Tables["ALERT"].Rows[0]["SOUND"].Equals("1") &&
                    Alarm) {
                    // This point is reached only while measurement is not UnProcessing, the SOUND
                    // cell equals the string "1", and Alarm is true. With AlertKind.None, nothing
                    // plays and the thread waits the full interval.
                    switch (AlertType)
                    {
                        case AlertKind.None:
                            break;

                        case AlertKind.CommErr:
                            // Communication errors use the file named in column "1" of ALERT_FILE
                            // row 0. The name is appended directly to the application base
                            // directory.
                            soundFile = Program.SettingData.KMInf.Tables["ALERT_FILE"].Rows[0]["1"].ToString();
                            player.SoundLocation = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + soundFile;
                            // playFlg makes StartSound run once per error episode. The loop ends
                            // when the state is no longer Err or when Alarm is turned off.
                            while (this.CommSts == CommState.Err) {
                                if (!playFlg) {
                                    playFlg = true;
                                    this.StartSound(player);
                                }
                                if (!Alarm) {
                                    break;
                                }
                                Thread.Sleep(soundInterval);
                            }
							// This runs even when the state was never Err, so each pass through
							// this case leaves the player stopped and playFlg reset.
							player.Stop();
							playFlg = false;
                            break;

                        case AlertKind.TargetValueErr:
                            // Target-value errors use the file in column "2" and follow the same
                            // play-until-cleared pattern as communication errors.
                            soundFile = Program.SettingData.KMInf.Tables["ALERT_FILE"].Rows[0]["2"].ToString();
                            player.SoundLocation = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + soundFile;
                            while (this.TargetValueSts == TargetValueState.Err) {
                                if (!playFlg) {
                                    playFlg = true;
                                    this.StartSound(player);
                                }
                                if (!Alarm) {
                                    break;
                                }
                                Thread.Sleep(soundInterval);
                            }
							player.Stop();
							playFlg = false;
							break;

						default:
							break;
					}

				}

                // Skipping the long wait once management has ended lets the loop exit and dispose
                // the player at once.
                if (_alertManagement) {
					Thread.Sleep(interval);
				}
			}
			player.Dispose();
		}

        /// <summary>
        /// メモリリーク対応（Stopして音が流れていないときに.Dispose()されるとException発生するため対策）
        /// </summary>
        private void StartSound(SoundPlayer player)
        {
            try
            {
                // PlayLooping returns at once and repeats the sound until Stop is called. Any
                // exception is ignored, so a bad or missing file does not end the alarm thread.
                player.PlayLooping();
            }
            catch { }
        }
    }
}
