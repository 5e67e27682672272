/*
 * Connects a TcpClient, bound to a given local endpoint, to a remote host within a time limit.
 * Connect starts an asynchronous connect and blocks on a shared event. ConnectCallBack completes
 * the connect on another thread, stores any error in a shared field and signals the event. The
 * lock runs Connect calls one at a time, so the event and the error field serve one attempt at a
 * time.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Omron.EasyKM.Library.Common.Communications.Device
{
    class KMTcpClient
    {
        /// <summary>TCP接続スレッド制御用</summary>
        private ManualResetEvent evConnect = new ManualResetEvent(false);
        /// <summary>TCP接続例外待避領域</summary>
        private Exception connEx = null;

        /// <summary>
        /// 指定の自端点から指定の相手先ホストのポートにクライアントを接続します（非同期処理でTCP接続。タイムアウト機能付き）。
        /// </summary>
        /// <param name="endPoint">自端点の情報</param>
        /// <param name="host">通信相手ホスト名（またはIPアドレス）</param>
        /// <param name="portNo">通信相手ポート番号</param>
        /// <param name="timeoutMSec">タイムアウトまでの時間[ms]</param>
        /// <returns>送受信用のTCPClientを格納（例外発生時はnull）</returns>
        public TcpClient Connect(IPEndPoint endPoint, string host, int portNo, int timeoutMSec)
        {
            lock (this)
            {
                //TCP接続イベントオブジェクトを非シグナル状態へセット
                evConnect.Reset();

                //接続前例外セット
                connEx = null;

                TcpClient client = new TcpClient(endPoint);
                // The event was reset and the error cleared above before starting, so a signal or
                // exception left from an earlier attempt cannot end this wait.
                client.BeginConnect(host, portNo, new AsyncCallback(ConnectCallBack), client);

                // The wait succeeds only if the callback signalled within timeoutMSec. Every
                // failure is reported by throwing rather than by a null result.
                if (evConnect.WaitOne(timeoutMSec, false))
                {
                    if (connEx == null)
                    {
                        return client;
                    }
                    else
                    {
                        client.Close();
                        // This is the exception EndConnect raised in the callback, thrown here on
                        // the caller's thread after the client is closed.
                        throw connEx;
                    }
                }

                //タイムアウトしたので終了させる。
                client.Close();
                throw new TimeoutException("Tcp Connect Timeout");
            }
        }

        /// <summary>
        /// TCP非同期接続の完了時に呼ばれるコールバック関数です。
        /// </summary>
        /// <param name="ar">非同期動作制御用</param>
        private void ConnectCallBack(IAsyncResult ar)
        {
            try
            {
                TcpClient client = ar.AsyncState as System.Net.Sockets.TcpClient;
                
                // EndConnect raises any connect error here; it is caught into connEx for Connect
                // to rethrow. The finally signals the event on every path.
                if (client.Client != null)
                {
                    client.EndConnect(ar);
                }
            }
            catch (Exception ex)
            {
                connEx = ex;
            }
            finally
            {
                //接続イベントを発行する。
                evConnect.Set();
            }
        }
    }
}
