// Stand-in for the Facebook SDK for Unity (Facebook.Unity): the result interfaces its calls answer with.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// What every SDK call answers: an error (null when none), the raw JSON, the parsed
    /// dictionary and whether the user cancelled.
    /// </summary>
    public interface IResult
    {
        string Error { get; }

        string RawResult { get; }

        IDictionary<string, object> ResultDictionary { get; }

        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    /// <summary>
    /// A Graph answer; Texture holds a downloaded picture (none here).
    /// </summary>
    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    public interface IAppRequestResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
    }

    /// <summary>
    /// The one result class behind every result interface.
    /// </summary>
    internal class FacebookResult : ILoginResult, IGraphResult, IAppRequestResult, IShareResult
    {
        public FacebookResult(string error, string rawResult, IDictionary<string, object> resultDictionary, bool cancelled)
        {
            Error = error;
            RawResult = rawResult;
            ResultDictionary = resultDictionary;
            Cancelled = cancelled;
        }

        /// <summary>
        /// The answer to a call the user cancelled: "cancelled": true, no error.
        /// </summary>
        public static FacebookResult MakeCancelled()
        {
            var dict = new Dictionary<string, object>();
            dict["cancelled"] = true;
            return new FacebookResult(null, "{\"cancelled\":true}", dict, true);
        }

        public string Error { get; private set; }

        public string RawResult { get; private set; }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public bool Cancelled { get; private set; }

        public Texture2D Texture
        {
            get { return null; }
        }
    }
}
