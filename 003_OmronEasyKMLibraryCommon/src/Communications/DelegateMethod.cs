namespace Omron.EasyKM.Library.Common.Communications
{
    # region デリゲート(int)

    /// <summary>
    /// 通信メソッドデリゲート(戻り値なし、引数あり)<br />
    /// </summary>
    /// <param name="arrayIndex">配列インデックス</param>
    internal delegate void DelegateCommunication(int arrayIndex);

    # endregion
}
