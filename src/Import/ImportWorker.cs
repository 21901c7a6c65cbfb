namespace Import
{
    using App;
    using App2;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal class ExceptionMessages
    {

        private static System.Resources.ResourceManager resourceManager;

        private static System.Globalization.CultureInfo culture;

        internal ExceptionMessages()
        {
            return;
        }

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceManager, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("LumenWorks.Framework.IO.Csv.Resources.ExceptionMessage", typeof(ExceptionMessages).Assembly);
                    resourceManager = manager;
                }
                return resourceManager;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
            }
        }

        internal static string Message01
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("6~7#6)E"), culture);
            }
        }

        internal static string Message02
        {
            get
            {
                return ResourceManager.GetString(Resources2.C(">%71"), culture);
            }
        }

        internal static string Message03
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("6 * * y\u0003")[8] + Resources2.C("6 * * y\u0003"), culture);
            }
        }

        internal static string Message04
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("\f~\u000726"), culture);
            }
        }

        internal static string Message05
        {
            get
            {
                return ResourceManager.GetString(Resources2.C(">'% 53") + '5' + (char)(63 ^ 6), culture);
            }
        }

        internal static string Message06
        {
            get
            {
                return ResourceManager.GetString(Resources2.C(">'% 53") + '5' + (char)(63 ^ 6), culture);
            }
        }

        internal static string Message07
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("\"7#! 1G\a"), culture);
            }
        }

        internal static string Message08
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("6~7#6)E"), culture);
            }
        }

        internal static string Message09
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("'73>") + (char)(103 ^ 5) + (char)(104 ^ 28) + (char)(101 ^ 15) + '/' + '(' + 's' + ';' + (char)(50 ^ 90) + (char)(126 ^ 99) + (char)(98 ^ 96) + (char)(104 ^ 30) + (char)(97 ^ 22) + (char)(48 ^ 118) + 't' + (char)(49 ^ 80) + (char)(120 ^ 125) + (char)(116 ^ 3) + (char)(100 ^ 27) + (char)(117 ^ 13) + (char)(15 ^ 77) + (char)(56 ^ 104) + (char)(74 ^ 26) + (char)(117 ^ 30) + (char)(66 ^ 85) + (char)(33 ^ 121) + (char)(53 ^ 86) + (char)(113 ^ 8) + (char)(24 ^ 76) + (char)(127 ^ 24) + (char)(25 ^ 64) + (char)(105 ^ 13) + (char)(50 ^ 84) + (char)(114 ^ 101) + (char)(20 ^ 117) + (char)(45 ^ 13) + (char)(117 ^ 21) + (char)(13 ^ 77) + (char)(16 ^ 124) + (char)(93 ^ 31) + (char)(119 ^ 16) + (char)(121 ^ 30) + (char)(42 ^ 7) + (char)(22 ^ 85) + (char)(119 ^ 15) + (char)(21 ^ 77) + (char)(9 ^ 120) + (char)(86 ^ 23) + (char)(53 ^ 24) + (char)(10 ^ 76) + (char)(5 ^ 108) + (char)(35 ^ 95) + (char)(114 ^ 21) + (char)(125 ^ 27) + (char)(111 ^ 25) + (char)(119 ^ 6) + (char)(104 ^ 21) + (char)(118 ^ 24) + (char)(124 ^ 1) + (char)(38 ^ 20), culture);
            }
        }

        internal static string Message10
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("\"7#! 1G\a"), culture);
            }
        }

        internal static string Message11
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("'73>") + (char)(103 ^ 5) + (char)(104 ^ 28) + (char)(101 ^ 15) + '/' + '(' + 's' + ';' + (char)(50 ^ 90) + (char)(126 ^ 99) + (char)(98 ^ 96) + (char)(104 ^ 30) + (char)(97 ^ 22) + (char)(48 ^ 118) + 't' + (char)(49 ^ 80) + (char)(120 ^ 125) + (char)(116 ^ 3) + (char)(100 ^ 27) + (char)(117 ^ 13) + (char)(15 ^ 77) + (char)(56 ^ 104) + (char)(74 ^ 26) + (char)(117 ^ 30) + (char)(66 ^ 85) + (char)(33 ^ 121) + (char)(53 ^ 86) + (char)(113 ^ 8) + (char)(24 ^ 76) + (char)(127 ^ 24) + (char)(25 ^ 64) + (char)(105 ^ 13) + (char)(50 ^ 84) + (char)(14 ^ 103) + (char)(20 ^ 120) + (char)(116 ^ 16) + (char)(126 ^ 30) + (char)(112 ^ 18) + (char)(41 ^ 64) + (char)(125 ^ 13) + (char)(51 ^ 22) + (char)(105 ^ 31) + (char)(104 ^ 26) + (char)(125 ^ 31) + (char)(87 ^ 22) + (char)(1 ^ 97) + (char)(97 ^ 9) + (char)(61 ^ 95) + (char)(104 ^ 26) + (char)(9 ^ 69) + (char)(122 ^ 27) + (char)(120 ^ 24) + (char)(120 ^ 25) + (char)(100 ^ 13) + (char)(124 ^ 20) + (char)(30 ^ 86) + (char)(116 ^ 7) + (char)(86 ^ 16) + (char)(20 ^ 93) + (char)(96 ^ 9) + (char)(8 ^ 124) + (char)(40 ^ 13) + (char)(53 ^ 7) + (char)(98 ^ 72) + (char)(104 ^ 30) + (char)(57 ^ 76) + (char)(83 ^ 16), culture);
            }
        }

        internal static string Message12
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("< 02%\"B2"), culture);
            }
        }

        internal static string Message13
        {
            get
            {
                return ResourceManager.GetString(Resources2.C(">%71"), culture);
            }
        }

        internal static string Message14
        {
            get
            {
                return ResourceManager.GetString(Resources2.C(">%71"), culture);
            }
        }

        internal static string Message15
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("< 02%\"B2"), culture);
            }
        }

        internal static string Message16
        {
            get
            {
                return ResourceManager.GetString(Resources2.C("< 02%\"B2"), culture);
            }
        }

    }
}

namespace Analysis
{
    using App;
    using App2;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;

    internal class ScoreVector
    {

        private float[] scores;

        private bool zeroFails;

        public ScoreVector(int count, bool zeroFails)
        {
            this.zeroFails = zeroFails;
            this.scores = new float[count];
            return;
        }

        public float this[int index]
        {
            get
            {
                return this.scores[index];
            }
            set
            {
                this.scores[index] = value;
            }
        }

        public float Average()
        {
            float total = 0;
            foreach (float score in this.scores)
            {
                if (this.zeroFails && score == 0)
                {
                    total = 0;
                    break;
                }
                total += score;
            }
            if (this.scores.Length != 0)
            {
                total /= this.scores.Length;
            }
            return total;
        }

    }

    internal class FieldMatcher
    {
        private DataMatchProcess engine;
        private System.Collections.Generic.List<DataMatchProcess.MatchGroup> groups;
        private DataMatchProcess.MatchRecord record;
        private static int[] counts;
        private static System.Collections.Generic.Dictionary<int, int> columnMap = new System.Collections.Generic.Dictionary<int, int>();

        public FieldMatcher(DataMatchProcess engine, System.Collections.Generic.List<DataMatchProcess.MatchGroup> groups, DataMatchProcess.MatchRecord record)
        {
            this.engine = engine;
            this.groups = groups;
            this.record = record;
            int recordCount = engine.Records().Count;
            FieldMatcher.CountOccurrences(groups, recordCount);
            return;
        }

        public int[] Counts
        {
            get
            {
                return FieldMatcher.counts;
            }
        }

        public System.Collections.Generic.Dictionary<int, int> ColumnMap
        {
            get
            {
                return FieldMatcher.columnMap;
            }
            set
            {
                FieldMatcher.columnMap = value;
            }
        }

        private static void CountOccurrences(System.Collections.Generic.List<DataMatchProcess.MatchGroup> groups, int recordCount)
        {
            if (FieldMatcher.counts == null)
            {
                FieldMatcher.counts = new int[recordCount];
            }
            else if (FieldMatcher.counts.Length != recordCount)
            {
                FieldMatcher.counts = new int[recordCount];
            }
            System.Array.Clear(FieldMatcher.counts, 0, FieldMatcher.counts.Length);
            for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
            {
                DataMatchProcess.MatchGroup group = groups[groupIndex];
                System.Collections.Generic.List<int> indexes = group.Members;
                for (int position = 0; position < indexes.Count; position++)
                {
                    FieldMatcher.counts[indexes[position]]++;
                }
            }
            return;
        }

        public ScoreVector Compare(DataMatchProcess.MatchRecord left, DataMatchProcess.MatchRecord right, DataMatchProcess context)
        {
            ScoreVector scores = new ScoreVector(left.ComparedCount(), this.engine.ExcludeZeroScores);
            for (int field = 0; field < left.ComparedCount(); field++)
            {
                string leftText = left.ComparedValue(field).ToString().ToLower();
                string rightText = right.ComparedValue(field).ToString().ToLower();
                double similarity;
                if ((context.Fields()[field].IsExact()) || ((leftText.Length == 1) && (rightText.Length == 1)))
                {
                    similarity = (leftText == rightText) ? 1 : 0;
                }
                else
                {
                    similarity = App.StringSimilarity.JaroWinkler(leftText, rightText);
                }
                scores[field] = (float)Math.Pow(similarity, 7);
                if (scores[field] < context.AutoThreshold())
                {
                    break;
                }
            }
            return scores;
        }
    }
}

namespace Import
{

    using App;
    using App2;
    using Analysis;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;

    public class ImportWorker
    {
        private System.Threading.Thread thread;
        private RecordCollection log;
        private ImportWorker.WorkerOptions options;
        private Project output;

        public ImportWorker(ImportWorker.WorkerOptions options)
        {
            this.options = options;
            this.options.Worker = this;
            return;
        }

        public RecordCollection Log
        {
            get
            {
                return this.log;
            }
            set
            {
                this.log = value;
            }
        }

        public ImportWorker.WorkerOptions Options
        {
            get
            {
                return this.options;
            }
        }

        public Project Output
        {
            get
            {
                return this.output;
            }
            set
            {
                this.output = value;
            }
        }

        public bool HasExpired
        {
            get
            {
                return this.Options.Deadline < System.DateTime.Now;
            }
        }

        public void Start()
        {
            this.thread = null;
            this.thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Analysis.WorkerRunner.RunWorker));
            this.thread.IsBackground = true;
            this.thread.Priority = ThreadPriority.Normal;
            this.thread.Start(this);
            return;
        }

        public void Run()
        {
            if (this.Options.ExportTarget != null)
            {
                this.Output = new Project();
                this.Output.LoadProject(this.Options.FilePath);
                this.Output.Open(string.Empty, true);
                this.Output.Close();
                if (this.Options.ExportData)
                {
                    this.ExportViews();
                }
                if (this.Options.ExportFields)
                {
                    this.ExportOptionViews();
                }
                if (this.Options.ExportMatches)
                {
                    this.ExportMatches();
                }
            }
            return;
        }

        private void ExportViews()
        {
            for (int index = 0; index < this.Output.ItemCount(); index++)
            {
                Analysis.DataSourceManager source = this.Output.GetItem(index);
                ProjectDescriptor sourceDescriptor = source.Provider().ToSettings();
                string originalName = this.Options.ExportTarget.DisplayName;
                ProjectDescriptor target = this.Options.ExportTarget;
                target.DisplayName = target.DisplayName + " " + sourceDescriptor.DisplayName + " Data";
                AppSettings.WriteGrid(source.View(), this.Options.ExportTarget);
                this.Options.ExportTarget.DisplayName = originalName;
            }
            return;
        }

        private void ExportOptionViews()
        {
            for (int index = 0; index < this.Output.ItemCount(); index++)
            {
                Analysis.DataSourceManager source = this.Output.GetItem(index);
                ProjectDescriptor sourceDescriptor = source.Provider().ToSettings();
                string originalName = this.Options.ExportTarget.DisplayName;
                ProjectDescriptor target = this.Options.ExportTarget;
                target.DisplayName = target.DisplayName + " " + sourceDescriptor.DisplayName + " Fields";
                AppSettings.WriteGrid(source.ExportOptions(), this.Options.ExportTarget);
                this.Options.ExportTarget.DisplayName = originalName;
            }
            return;
        }

        private void ExportMatches()
        {
            Analysis.DataMatchProcess matcher = new Analysis.DataMatchProcess(this.Output, this.Output.TotalWeight(), this.Output.FuzzyLevel(), this.Output.FastCandidateLevel());
            matcher.Prepare();
            matcher.StartMatch();
            matcher.FinishMatch();
            string originalName = this.Options.ExportTarget.DisplayName;
            ProjectDescriptor target = this.Options.ExportTarget;
            target.DisplayName = target.DisplayName + " Matches";
            AppSettings.WriteGrid(matcher.MatchView, this.Options.ExportTarget);
            this.Options.ExportTarget.DisplayName = originalName;
            return;
        }

        public class WorkerOptions
        {
            private System.DateTime deadline;

            private string filePath;

            private bool exportData;

            private bool exportFields;

            private bool exportMatches;

            private ProjectDescriptor exportTarget;

            private WorkerState state;

            private ImportWorker worker;

            public WorkerOptions()
            {
                this.deadline = System.DateTime.MaxValue;
                return;
            }

            public string FilePath
            {
                get
                {
                    return this.filePath;
                }
                set
                {
                    this.filePath = value;
                }
            }

            public System.DateTime Deadline
            {
                get
                {
                    return this.deadline;
                }
                set
                {
                    this.deadline = value;
                }
            }

            public bool ExportData
            {
                get
                {
                    return this.exportData;
                }
                set
                {
                    this.exportData = value;
                }
            }

            public bool ExportFields
            {
                get
                {
                    return this.exportFields;
                }
                set
                {
                    this.exportFields = value;
                }
            }

            public bool ExportMatches
            {
                get
                {
                    return this.exportMatches;
                }
                set
                {
                    this.exportMatches = value;
                }
            }

            public ProjectDescriptor ExportTarget
            {
                get
                {
                    return this.exportTarget;
                }
                set
                {
                    this.exportTarget = value;
                }
            }

            public WorkerState State
            {
                get
                {
                    return this.state;
                }
                set
                {
                    this.state = value;
                    if ((this.Worker != null) && (this.Worker.Log.Callback != null))
                    {
                        this.Worker.Log.Callback(this.state);
                    }
                }
            }

            public ImportWorker Worker
            {
                get
                {
                    return this.worker;
                }
                set
                {
                    this.worker = value;
                }
            }

            public enum ImportStep
            {
                Pending = 0,
                Connecting = 1,
                Loading = 2,
                Loaded = 3,
                Parsing = 4,
                Parsed = 5,
                Saving = 6,
                Saved = 7
            }

        }

    }
}
