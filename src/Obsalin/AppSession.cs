/*
 * Holds the mutable state of one gathering run in a single AppSession, built from a code, a name
 * and shared settings, then refilled with results and logs through SetData. The settings form
 * class is only declared here, with an empty partial body.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public partial class FrmOlxComArSetting : Sunny.UI.UIEditForm
    {
    }
}

namespace Obsalin
{
    public class AppSession
    {
        public string Code {get; set;}
        public string Name {get; set;}
        public string LastProcess {get; set;}
        public string SearchKeyword {get; set;}
        public string Category {get; set;}

        public int TargetLimit {get; set;}
        public bool IsDebug {get; set;}
        public bool IsLoadImage {get; set;}
        public int Page {get; set;}
        public int ScrollKe {get; set;}
        public bool IsProcessing {get; set;}
        public bool IsStopScroll {get; set;}

        public AppSettings Cfg {get; set;}
        public List<LeadTarget> Targets {get; set;}
        public List<Lead> Results {get; set;}
        public List<Log> Logs {get; set;}

        public List<string> ListIds {get; set;}
        public List<string> ListIdsStr {get; set;}

        public int JmlInsert {get; set;}
        public int JmlUpdate {get; set;}
        public int JmlIgnored {get; set;}
        public DateTime LastUpdate {get; set;}

        /// <summary>
        /// Strings start empty rather than null. The run starts on page 1 and scroll 1 with a limit
        /// of 10, flags off, empty lists and zero counters.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";

            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;

            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();

            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Replaces the Results and Logs references with the caller's lists instead of merging, so
        /// earlier entries are dropped and later changes to those lists show here. Targets and the
        /// counters stay untouched.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
