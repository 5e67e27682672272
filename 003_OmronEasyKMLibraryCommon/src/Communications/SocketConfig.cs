namespace Omron.EasyKM.Library.Common.Communications
{
	/// <summary>
	/// ソケット通信 設定クラス
	/// </summary>
	public class SocketConfig
	{
		/// <summary>
		/// This holds no state. The nested struct and enums are the useful part, and they can be
		/// used without an instance.
		/// </summary>
		public SocketConfig()
		{
		}

		#region 通信クラス_構造体
		/// <summary>ソケット設定情報構造体</summary>
		public struct SocketSetupData
		{
			/// <summary>ソケット設定情報 ローカルIPアドレス</summary>
			public string LocalAddress;
	
			/// <summary>ソケット設定情報 ローカルポート番号</summary>
			public int LocalPort	;

			/// <summary>ソケット設定情報 リモートIPアドレス</summary>
			public string RemoteAddress;
			
			/// <summary>ソケット設定情報 リモートポート番号</summary>
			public int RemotePort;
		}
		#endregion

		/// <summary>通信動作タイプ</summary>
		public enum OperationType
		{
			/// <summary>サーバー動作</summary>
			Server,
			/// <summary>クライアント動作</summary>
			Client
		}

		/// <summary>プロトコル種別</summary>
		public enum ProtocolType
		{
			/// <summary>TCP接続</summary>
			Tcp
		}
	}
}
