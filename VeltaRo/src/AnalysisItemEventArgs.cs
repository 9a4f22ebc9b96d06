using System;

namespace VeltaRo
{
    /// <summary>
    /// Names the analysis a request is about; a handler sets Cancelled to refuse it.
    /// </summary>
    public class AnalysisItemEventArgs : EventArgs
    {
        public AnalysisItemEventArgs(PelbeTixAnalysis analysis)
        {
            Analysis = analysis;
        }

        public PelbeTixAnalysis Analysis { get; private set; }

        public bool Cancelled { get; set; }
    }
}
