// Stand-in for the Google Play Games plug-in, a sign-in service that is not rebuilt: the player
// is signed in at once, and achievement progress is kept for the run.
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        readonly PlayGamesUser user = new PlayGamesUser();
        readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public ILocalUser localUser => user;

        public static void Activate() { Social.Active = new PlayGamesPlatform(); }

        // The highest progress stays; 100 is unlocked.
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            this.progress[achievementID] = Math.Max(progress, this.progress.GetValueOrDefault(achievementID));
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[achievements: " + (progress.Count == 0 ? "none yet" :
                string.Join(", ", progress.Select(p => p.Key + " " + p.Value + "%"))) + "]");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
