// Stand-in for the Facebook SDK (Facebook.Unity): no sign-in or share service is rebuilt. FB answers
// at once; a test may make the next answer cancelled or failed through NextAnswer.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public enum Answer { Success, Cancelled, Failed }

    public static class FB
    {
        static HideUnityDelegate onHide;
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }
        /// <summary>What the next login or share answers; it goes back to Success after use.</summary>
        public static Answer NextAnswer = Answer.Success;

        class Result : ILoginResult, IShareResult
        {
            public string Error { get; set; }
            public bool Cancelled { get; set; }
            public string PostId { get; set; }
        }

        static Result Take()
        {
            var result = new Result { Cancelled = NextAnswer == Answer.Cancelled, Error = NextAnswer == Answer.Failed ? "failed" : null };
            NextAnswer = Answer.Success;
            return result;
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onHide = onHideUnity;
            onInitComplete();
        }

        public static void ActivateApp() { }

        /// <summary>As the SDK does when its dialog hides or shows the game.</summary>
        public static void ShowDialog(bool isUnityShown) { onHide?.Invoke(isUnityShown); }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Result result = Take();
            IsLoggedIn = result.Error == null && !result.Cancelled;
            callback(result);
        }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Result result = Take();
            callback?.Invoke(result);
        }
    }
}
