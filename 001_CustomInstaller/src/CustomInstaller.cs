/*
 * Installs, commits, rolls back and uninstalls a set of files given as parallel comma-separated
 * lists in the installer context parameters, paired by index under base_path. Install moves each
 * in_files entry onto its out_files partner. Commit restores backup files when the stored version
 * differs from the new one. It then copies in files to out paths that are missing and hides the in
 * files. Rollback copies the backups back over the out files, and Uninstall deletes the listed
 * files, the product registry key and the version file.
 */
using System;
using System.IO;
using System.Configuration.Install;
using System.Collections;
using Microsoft.Win32;

using System.ComponentModel;


namespace CustomInstaller
{
	/// <summary>
	/// The installer framework runs this class because of RunInstaller(true); every override reads
	/// its inputs only from Context.Parameters.
	/// </summary>
	[RunInstaller(true)]
    public class CustomInstaller : Installer
    {
		//バージョン情報を保存するファイル名
		private const string VERSION_INFO_PATH = "VersionInfo.dat";
		//共通レジストリキー
		private const string REG_KEY_CURRENT_USER_CORPORATION	= @"SOFTWARE\OMRON Corporation";
		//製品レジストリキー
		private const string REG_KEY_APPLICATION				= @"EasyKM Manager";

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// リソースのクリーンアップ
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を　
		/// コードエディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


        public CustomInstaller()
		{
			InitializeComponent();
		}
		#region Overrides
		/// <summary>
		/// インストール
		/// --- 確認画面→インストール→完了
		/// --- クリックごとにこのoverrideを経由してインストールが進む
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);

			// A "forced" value of "on" skips the copy but still deletes the in file.
			string	basePath	= this.Context.Parameters["base_path"];
			string	inFiles		= this.Context.Parameters["in_files"];
			string	outFiles	= this.Context.Parameters["out_files"];
			string	forced 		= this.Context.Parameters["forced"];

			if (!string.IsNullOrEmpty(inFiles) && !string.IsNullOrEmpty(outFiles))
			{
				string[] filesIn	= inFiles.Split(',');
				string[] filesOut	= outFiles.Split(',');

				// Lists of different lengths are silently ignored, so one extra comma in either
				// parameter disables the whole move.
				if (filesIn.Length == filesOut.Length)
				{
					for (int i = 0; i < filesIn.Length; i++)
					{
						string inFile	= Path.Combine(basePath, filesIn[i]);
						string outFile	= Path.Combine(basePath, filesOut[i]);
						if (File.Exists(inFile))
						{
							if (forced != "on")
							{
								File.Copy(inFile, outFile, true);
							}
							// The copy to outFile overwrites, so the in file ends up moved.
							File.Delete(inFile);
						}
					}
				}
			}
		}

		/// <summary>
		///  インストール
		///  --- 確認画面→インストール→ 〇〇完了まで完了
		///  --- 完了ボタンを押したときこの
		///  --- overrideを経由して完了する
		/// </summary>
		/// <param name="savedState"></param>
		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);
			string	basePath	= this.Context.Parameters["base_path"];
			// インストールするフォルダの指定
			// --- "DownLoad\*.?*,DownLoad\*.dat"
			string	inFiles		= this.Context.Parameters["in_files"];
			// アップデート前に退避したファイルの指定
			// --- .Net Remoting のコンフィグファイルの置き換えで使用する
			string	outFiles	= this.Context.Parameters["out_files"];
			// アップデート前に退避したフォルダの指定
			// --- 退避先をインストールフォルダ直下にしたいために使用する
			string	bakFiles	= this.Context.Parameters["bak_files"];
			string	forced 		= this.Context.Parameters["forced"];

			// Commit needs all three lists; if bak_files is empty, nothing is restored, copied or
			// hidden.
			if (!string.IsNullOrEmpty(inFiles) && !string.IsNullOrEmpty(outFiles) && !string.IsNullOrEmpty(bakFiles))
			{
				string[] filesIn	= inFiles.Split(',');
				string[] filesOut	= outFiles.Split(',');
				string[] filesBak	= bakFiles.Split(',');

				// CheckVersionInfo also writes the new version when verWrite is "yes", so it runs
				// once before the loop rather than per file.
				if (filesIn.Length == filesOut.Length &&
					filesIn.Length == filesBak.Length)
				{
					// 現在のバージョンよりも下のバージョンなら常にコンフィグファイルを最新にする
					int ret = CheckVersionInfo(basePath);

					for (int i = 0; i < filesIn.Length; i++)
					{
						string inFile	= Path.Combine(basePath, filesIn[i]);
						string outFile	= Path.Combine(basePath, filesOut[i]);
						string bakFile	= Path.Combine(basePath, filesBak[i]);

						// コンフィグファイルを上書きする(アプリケーション退避ファイルから、アプリケーションファイルへ)
						if (!string.IsNullOrEmpty(bakFile) && File.Exists(bakFile))
						{
							if (ret != 0 && forced != "on")
							{
								File.Copy(bakFile, outFile, true);
							}
							// 退避ファイルを削除する
							FileInfo fiBak = new FileInfo(bakFile);
							// The read-only flag is cleared first so that Delete can remove the
							// backup.
							if ((fiBak.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
							{
								fiBak.Attributes =
									System.IO.FileAttributes.Normal;
							}
							fiBak.Delete();
						}
						// アプリケーションフォルダからアプリケーション退避フォルダへファイルコピーする。
						if (!string.IsNullOrEmpty(inFile) && 
							!string.IsNullOrEmpty(outFile) &&
							File.Exists(inFile) &&
							!File.Exists(outFile))
						{
							// The copy runs only when outFile is absent, so an existing or
							// just-restored out file is never replaced here. The attributes are
							// then reset to Normal.
							File.Copy(inFile, outFile);
							FileInfo fiInFile = new FileInfo(outFile);
							fiInFile.Attributes = FileAttributes.Normal;
						}
						if ((!string.IsNullOrEmpty(inFile) &&
							File.Exists(inFile)))
						{
							FileInfo fiOutFile = new FileInfo(inFile);
							// The in file stays in place but is marked Hidden, replacing all its
							// other attributes.
							fiOutFile.Attributes = FileAttributes.Hidden;
						}
					}
				}
			}
		}

		/// <summary>
		/// ロールバック
		/// --- 確認画面or完了画面で✖ボタンを押したときに実行される
		/// </summary>
		/// <param name="savedState"></param>
		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);

			string basePath	= this.Context.Parameters["base_path"];
			string bakFiles	= this.Context.Parameters["bak_files"];
			string inFiles	= this.Context.Parameters["in_files"];
			string outFiles	= this.Context.Parameters["out_files"];
              
			// Only bak_files is checked; in_files and out_files are split and indexed by the same
			// i, so all three lists must exist and have at least as many entries as in_files.
			if (!string.IsNullOrEmpty(bakFiles))
			{
				string[] removeFile  = inFiles.Split(',');
				string[] filesOut	= outFiles.Split(',');
				string[] filesBak	= bakFiles.Split(',');

				for (int i = 0; i < removeFile.Length; i++)
				{
					string removeFilePath = Path.Combine(basePath, removeFile[i]);
					string outFile	= Path.Combine(basePath, filesOut[i]);
					string bakFile	= Path.Combine(basePath, filesBak[i]);

					// Read-only flags are cleared on both files so the overwriting copy and the
					// later delete can proceed.
					if (File.Exists(bakFile))
					{
						FileInfo fiBak = new FileInfo(bakFile);
						if ((fiBak.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						{
							fiBak.Attributes = FileAttributes.Normal;
						}
						if (File.Exists(outFile))
						{
							FileInfo fiOut = new FileInfo(outFile);
							if ((fiOut.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
							{
								fiOut.Attributes = FileAttributes.Normal;
							}
						}
						File.Copy(bakFile, outFile, true);
						fiBak.Delete();
					}
				}
			}
		}

		/// <summary>
		/// アンインストール
		/// </summary>
		/// <param name="savedState"></param>
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);

			string	basePath = this.Context.Parameters["base_path"];
			string	files = this.Context.Parameters["files"];

			//--- ファイルの削除
			//--- フォルダは残す
			if (!string.IsNullOrEmpty(files))
			{
				// The "files" parameter is a separate list from the install lists; each entry is
				// relative to base_path.
				string[] removeFile = files.Split(',');

				foreach (string item in removeFile)
				{
					// 削除するファイルのパス作成
					string removeFilePath = Path.Combine(basePath, item);
					if (File.Exists(removeFilePath))
					{
						// 削除処理
						FileInfo fi = new FileInfo(removeFilePath);
						if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						{
							fi.Attributes = FileAttributes.Normal;
						}
						fi.Delete();

						// フォルダが空かチェック
						string dirPath = Path.GetDirectoryName(removeFilePath);
						// After each deletion, the containing folder is removed only if it is now
						// empty. Delete(false) is non-recursive, so a folder that still has
						// entries stays.
						DirectoryInfo di = new DirectoryInfo(dirPath);
						FileSystemInfo[] entries = di.GetFileSystemInfos();
						if(entries == null || entries.Length == 0)
						{
							// 削除
							di.Delete(false);
						}
					}
				}
			}

			//--- レジストリキーの削除
			{
				RegistryKey rk = null;
				// The company key is opened writable because its subkeys are deleted through rk.
				rk = Registry.CurrentUser.OpenSubKey(
					REG_KEY_CURRENT_USER_CORPORATION, true);
			
				// レジストリキーが存在する？
				if (rk != null)
				{
					// アプリケーションキーをカットし、サブキー数が０なら会社キーを削除
					try
					{
						// このレイヤーに有る下位キー一覧を取得
						string[] names = rk.GetSubKeyNames();
						foreach (string name in names)
						{
							if (name == REG_KEY_APPLICATION)
							{
								// ツリーを消す
								rk.DeleteSubKeyTree(REG_KEY_APPLICATION);
								// Subkey names are unique, so the loop stops after the first
								// match.
								break;
							}
						}
						// 会社レジストリに配下がなければ削除
						if (rk.SubKeyCount == 0)
						{
							// SubKeyCount is read after the tree deletion, so the company key is
							// removed only when the product key was its last child. Any registry
							// exception is swallowed and uninstall continues.
							Registry.CurrentUser.DeleteSubKey(
								REG_KEY_CURRENT_USER_CORPORATION);
						}
					}
					catch
					{}
				}
				// The version file is removed even when the registry key is missing.
				RemoveVersionInfo(basePath);
			}
		}

		#region インストール先パスからバージョンをチェック
		private int CheckVersionInfo(string dataPath)
		{
			//バージョン番号が格納されているパスを作る
			string filePath = Path.Combine(dataPath, VERSION_INFO_PATH);
			// インストーラーのパラメータから新バージョンを得る
			Version newVersion = new Version(this.Context.Parameters["ver"]);
			//ファイルが見つからなかったときは0.0.0.0とみなす
			Version oldVersion = new Version(0,0,0,0);

			//ファイルが存在するなら、ファイルの内容を読み込む
			if (File.Exists(filePath))
			{
				try
				{
					// An unreadable or unparseable file falls back to the new version itself,
					// which makes the comparison return 0 and suppresses the backup restore.
					oldVersion = new Version(File.ReadAllText(filePath, System.Text.Encoding.UTF8));
				}
				catch
				{
					oldVersion = new Version(this.Context.Parameters["ver"]);
				}
			}

			// 新バージョンの書き込みを指示されたら新バージョンを書き込む。
			if (this.Context.Parameters["verWrite"] == "yes")
			{
				// This write happens after the old value is read, so the comparison still uses the
				// previous content.
				File.WriteAllText(filePath, this.Context.Parameters["ver"], System.Text.Encoding.UTF8);
			}

			//returnから値が返ってきて判定に用いればいい。
			return oldVersion.CompareTo(newVersion);
		}
		#endregion

		#region インストール先パスからバージョンファイルを削除
		/// <summary>
		/// Called only from Uninstall, with the same base_path that CheckVersionInfo used for
		/// writing.
		/// </summary>
		private void RemoveVersionInfo(string dataPath)
		{
			//バージョン番号が格納されているパスを作る
			string filePath = Path.Combine(dataPath, VERSION_INFO_PATH);

			//ファイルが存在するなら、ファイルを削除
			if (File.Exists(filePath))
			{
				File.Delete(filePath);
			}
		}
		#endregion

        #endregion
    }
}
