/*
 * Downloads a URL into a local file and can resume a partial file. A worker thread copies the
 * bytes, while a coroutine on the main thread waits for it and measures speed. All state is
 * static, so only one download runs at a time, and bInThread marks one as active. InitHttp opens
 * the file for appending, learns the total size from a HEAD request, and opens a ranged GET from
 * the existing length. Callers read progress from nDownBytes and nTotalSize, and the rate in KB
 * per second from fSpeed.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using Assets.Core.PAL;
using System.Threading;
using System.Net;


public class DownLoadFile 
{
	/// <summary>
	/// Rate in KB per second, updated by DownloadFile about every 0.4 s.
	/// </summary>
	public static float fSpeed = 50;
    /// <summary>
    /// The total is -1 when unknown. nDownBytes counts from the size already on disk. nBeginBytes
    /// counts the bytes since the last speed sample.
    /// </summary>
    public static int nTotalSize;
    public static int nDownBytes;
    public static int nBeginBytes;
    private static bool bEnCounterErr = false;
	private static bool bInThread = false;
	
    private static FileStream FStream = null;
    private static Stream myStream = null;
    public static string strFileName = string.Empty;
	
	public static string url = string.Empty;
	
	
    //down
    public static void DownThread()
    {
		bInThread = true;
		
		
        int l = 0;
        // A 100 KB buffer is reused for every read.
        byte[] btContent = new byte[102400];
        nBeginBytes = 0;
       
        try
        {
            l = myStream.Read(btContent, 0, 102400);
            nDownBytes += l;
            nBeginBytes += l;
        }
        catch (Exception)
        {
            bEnCounterErr = true;
        }

        // The loop ends when Read returns 0 at end of stream, or on the first error.
        while (l > 0)
        {
            try
            {   
                FStream.Write(btContent, 0, l);
                // Reads the next chunk before adding it to the counters, so the final read of 0
                // adds nothing.
                l = myStream.Read(btContent, 0, 102400);
                FStream.Flush();
				
                nDownBytes += l;
                nBeginBytes += l;
            }
            catch (Exception)
            {
                bEnCounterErr = true;
                FStream.Close();
                break;
            }
        }
        if (FStream != null)
        {
            FStream.Close();
        }
        if (myStream != null)
        {
            myStream.Close();
        }
		
		bInThread = false;
    }


    //down
    public static IEnumerator DownloadFile(string _strFileName, string _url)
    {
        strFileName = _strFileName;
		url = _url;
		
		Debug.Log("DownloadFile1:" + strFileName);
		Debug.Log("DownloadFile1 url:" + url);
		
		// A call made while a download is running ends at once without starting anything.
		if (bInThread)
		{
            yield break;
		}

        bEnCounterErr = false;

        // InitHttp also returns false when the file is already complete, and then the error flag
        // stays clear.
        if (!InitHttp())
        {
            FStream = null;
            myStream = null;
            yield break;
        }
		
		// Set before the thread starts, so the wait loop below cannot exit before the worker has
		// run.
		bInThread = true;
		
		Thread t = new Thread(DownThread);
        t.Name = "Down Thread";
		t.Start();
		
        float fBeginTime = Time.time;
		
        while (bInThread)
		{
            // For example, 204800 bytes over 0.5 s gives 204800 / (1024 × 0.5) = 400 KB/s.
            if (Time.time - fBeginTime > 0.4f)
            {
                fSpeed = nBeginBytes / (1024 * (Time.time - fBeginTime));
                nBeginBytes = 0;
                fBeginTime = Time.time;
            }
			yield return 0;
		}

        if (bEnCounterErr)
        {
            // The error is reported as the enumerator's yielded value, which the caller can check
            // through Current.
            yield return "download error";
        }
        else if (nTotalSize < 0)
        {
            // When the server gave no length, the bytes received become the total.
            nTotalSize = nDownBytes;
        }
		
        FStream = null;
        myStream = null;
    }


    /// <summary>
    /// Returns true only when both the file and the response stream are open and bytes remain to
    /// fetch.
    /// </summary>
    public static bool InitHttp()
    {
        bool isSucceed = false;
        long lSeek = 0;
        nTotalSize = -1;
        nDownBytes = 0;

        FStream = null;
        myStream = null;

        try
        {
            if (File.Exists(strFileName))
            {
                // An existing file is treated as a partial download, and writing continues at its
                // end.
                FStream = File.OpenWrite(strFileName);
                lSeek = FStream.Length;
                FStream.Seek(lSeek, SeekOrigin.Current);
            }
            else
            {
                FStream = new FileStream(strFileName, FileMode.Create);
                lSeek = 0;
            }

        }
        catch (Exception)
        {
            return false;
        }
        try
        {
            Debug.Log("DownloadFile3" + url);

            HttpWebRequest ResponseRequest = (HttpWebRequest)WebRequest.Create(url);

            Debug.Log("DownloadFile4" + ((ResponseRequest == null) ? "null" : "ok"));

            ResponseRequest.Method = "HEAD";

            Debug.Log("DownloadFile44");

            WebResponse Response = ResponseRequest.GetResponse();
            Debug.Log("DownloadFile5");
            try
            {
                Debug.Log("DownloadFile5" + ((Response == null) ? "null" : "ok"));
                // A missing or non-numeric Content-Length leaves the total at -1.
                if (int.TryParse(Response.Headers.Get("Content-Length"), out nTotalSize))
                {
                    Debug.Log("DownloadFile LEN" + nTotalSize.ToString());
                }
                else
                {
                    nTotalSize = -1;
                }
            }
            finally
            {
                if (Response != null)
				{
					((IDisposable)Response).Dispose();
				}
            }
			
            Debug.Log("DownloadFile3");
            HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(url);
			
			Debug.Log("DownloadFile4" + ((Request == null) ? "null" : "ok"));
			
            // Progress starts from the bytes already on disk.
            nDownBytes = (int)lSeek;
            // If the file already has the full length, the file is closed and false is returned,
            // so no thread starts.
            if (lSeek == nTotalSize)
            {
                Debug.Log("Download ok");
                FStream.Close();
                return false;
            }

            if (lSeek > 0)
            {
                // Asks the server only for the bytes after those already saved.
                Request.AddRange((int)lSeek);
            }

            Debug.Log("DownloadFile4++");
            myStream = Request.GetResponse().GetResponseStream();
			Debug.Log("DownloadFile4" + ((myStream == null) ? "null" : "ok"));

           Debug.Log("DownloadFile5");
        }
        catch (Exception)
        {
            // Any failure here closes what was opened and marks the download as failed.
            if (FStream != null)
            {
                FStream.Close();
            }
            if (myStream != null)
            {
                myStream.Close();
            }
            isSucceed = false;
            bEnCounterErr = true;
            return false;
        }
        return true;
    }
}
