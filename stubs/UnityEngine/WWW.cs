// Stand-in for the Unity engine's WWW: a POST made with System.Net.Http. A coroutine that yields it
// resumes when the answer is in: the player loop waits for it.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<HttpResponseMessage> answer;

		public string text { get; private set; }
		public string error { get; private set; }

		public WWW(string url, byte[] postData)
		{
			answer = client.PostAsync(url, new ByteArrayContent(postData));
		}

		internal void Wait()
		{
			try
			{
				HttpResponseMessage response = answer.Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (AggregateException e)
			{
				error = e.InnerException.Message;
			}
		}
	}
}
