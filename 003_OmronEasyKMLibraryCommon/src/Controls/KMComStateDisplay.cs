/*
 * Shows one unit's communication test result as a small tile. The control's own back color forms a
 * 3-pixel frame around a docked label. The label shows the unit number, and its back color shows
 * the state. Setting State, ComAbnormalText or ModelDiffText each reruns RefreshState, so the
 * inner color and tooltip stay in step whatever order they are set in. Double-clicks on the label
 * are passed on as the control's own DoubleClick.
 */
#region using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 通信テスト→ユニット1台分の通信状態表示
    /// </summary>
    /// <remarks>
    /// 外枠の色が機種、内側の色が通信状態を表す（通信テストタブの凡例と同じ配色）。
    /// </remarks>
    public partial class KMComStateDisplay : UserControl
    {
        #region 列挙型
        /// <summary>
        /// 通信状態
        /// </summary>
        public enum ComState
        {
            /// <summary>未設定（テスト未実施、またはユニット未登録）</summary>
            NoSet,

            /// <summary>通信成功「○」</summary>
            State0,

            /// <summary>通信失敗「△」</summary>
            State1,

            /// <summary>機種/相線式不一致</summary>
            State2,

            /// <summary>対象外・未接続「－」</summary>
            State3,
        }
        #endregion

        #region 定数定義
        /// <summary>状態ごとの内側の色（ComStateの並び順）</summary>
        private static readonly Color[] STATE_COLORS = new Color[]
        {
            Color.DimGray,              // NoSet
            Color.Lime,                 // State0
            Color.Red,                  // State1
            Color.Orange,               // State2
            SystemColors.Control,       // State3
        };
        #endregion

        #region メンバ変数
        /// <summary>ユニット番号</summary>
        private int _unitNo;

        /// <summary>通信状態</summary>
        private ComState _state = ComState.NoSet;

        /// <summary>通信異常時のツールチップ文字列</summary>
        private string _comAbnormalText = string.Empty;

        /// <summary>機種/相線不一致時のツールチップ文字列</summary>
        private string _modelDiffText = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// ユニット番号（2桁で表示する）
        /// </summary>
        public int UnitNo
        {
            get { return _unitNo; }
            set
            {
                _unitNo = value;
                // Formats with at least two digits: 5 shows as "05" and 123 as "123".
                this.lblState.Text = value.ToString("D2");
            }
        }

        /// <summary>
        /// 機種の表示色（外枠）
        /// </summary>
        public Color ModelColor
        {
            get { return this.BackColor; }
            // The label fills the client area inside the 3-pixel padding, so only that padding
            // ring shows this color.
            set { this.BackColor = value; }
        }

        /// <summary>
        /// 通信状態（内側の色とツールチップを切り替える）
        /// </summary>
        public ComState State
        {
            get { return _state; }
            set
            {
                _state = value;
                // RefreshState reads _state, so the field has to be stored before the call.
                this.RefreshState();
            }
        }

        /// <summary>
        /// 通信異常（State1）時のツールチップ文字列
        /// </summary>
        public string ComAbnormalText
        {
            get { return _comAbnormalText; }
            set
            {
                _comAbnormalText = value;
                this.RefreshState();
            }
        }

        /// <summary>
        /// 機種/相線不一致（State2）時のツールチップ文字列
        /// </summary>
        public string ModelDiffText
        {
            get { return _modelDiffText; }
            set
            {
                _modelDiffText = value;
                this.RefreshState();
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 通信状態表示　コンストラクタ
        /// </summary>
        public KMComStateDisplay()
        {
            // Until State or one of the tip texts is first set, RefreshState has not run. The
            // label then keeps the designer's DimGray with no tooltip, which matches NoSet.
            this.InitializeComponent();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 状態に合わせて内側の色とツールチップを設定する
        /// </summary>
        private void RefreshState()
        {
            // Indexes the color table by the enum's integer value, so the table must list one
            // color per ComState in declaration order. For example, State2 has value 3 and gets
            // Orange.
            this.lblState.BackColor = STATE_COLORS[(int)_state];

            // States other than State1 and State2 keep this empty text, which replaces any tip
            // left from an earlier state.
            string tip = string.Empty;
            switch (_state)
            {
                case ComState.State1:
                    tip = _comAbnormalText;
                    break;
                case ComState.State2:
                    tip = _modelDiffText;
                    break;
            }
            this.ttpState.SetToolTip(this.lblState, tip);
        }

        /// <summary>
        /// 表示ラベルのダブルクリックを本コントロールのダブルクリックとして通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblState_DoubleClick(object sender, EventArgs e)
        {
            // The label covers the whole inner area, so without this forwarding a double-click
            // there would reach no DoubleClick handler of this control.
            this.OnDoubleClick(e);
        }
        #endregion
    }
}
