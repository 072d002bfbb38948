/*
 * Stand-in for the Unity engine's WWW (a real HTTP GET) and for the Android bridge
 * (AndroidJavaClass, AndroidJavaObject) as the scripts use it: "com.unity3d.player.UnityPlayer"
 * gives the current activity, whose package manager lists the packages installed on the device
 * (the host's setting) and gives a launch intent only for those; startActivity prints what it starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient ();
		Task<HttpResponseMessage> request;
		byte[] data;
		string failure;

		public WWW (string url)
		{
			request = client.GetAsync (url);
		}

		public bool isDone => request.IsCompleted;

		public string error {
			get {
				if (!isDone) return null;
				if (request.IsFaulted || request.IsCanceled) return request.Exception?.GetBaseException ().Message ?? "cancelled";
				return request.Result.IsSuccessStatusCode ? null : ((int)request.Result.StatusCode) + " " + request.Result.ReasonPhrase;
			}
		}

		public byte[] bytes => data ??= (isDone && error == null ? request.Result.Content.ReadAsByteArrayAsync ().Result : new byte[0]);
		public string text => System.Text.Encoding.UTF8.GetString (bytes);

		/// <summary>The image's size when it decodes, else the engine's 8 x 8 question-mark texture.</summary>
		public Texture2D texture {
			get {
				if (bytes.Length == 0) return new Texture2D (8, 8);
				using (var codec = SkiaSharp.SKCodec.Create (new SkiaSharp.SKMemoryStream (bytes)))
					return codec == null ? new Texture2D (8, 8) : new Texture2D (codec.Info.Width, codec.Info.Height);
			}
		}

		public void Dispose () { }
	}

	public class AndroidJavaObject
	{
		/// <summary>Host: the packages installed on the device.</summary>
		public static List<string> installedPackages = new List<string> ();
		protected object value;

		public AndroidJavaObject (object value) { this.value = value; }

		public T Call<T> (string method, params object[] args)
		{
			object result = method switch {
				"getPackageManager" => new AndroidJavaObject ("packageManager"),
				"getLaunchIntentForPackage" => installedPackages.Contains ((string)args [0]) ? new AndroidJavaObject ("intent:" + args [0]) : null,
				"getInstalledPackages" => new AndroidJavaObject (installedPackages.ToList ()),
				"size" => ((List<string>)value).Count,
				"get" => new AndroidJavaObject (((List<string>)value) [(int)args [0]]),
				_ => throw new InvalidOperationException ("no Java method " + method),
			};
			return (T)result;
		}

		public void Call (string method, params object[] args)
		{
			if (method == "startActivity") Engine.Print ("start activity: " + (args [0] as AndroidJavaObject)?.value);
		}

		public T Get<T> (string field) => field == "packageName" ? (T)value : throw new InvalidOperationException ("no Java field " + field);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T GetStatic<T> (string field) where T : class =>
			(string)value == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? new AndroidJavaObject ("activity") as T : throw new InvalidOperationException ("no Java field " + field);
	}
}
