// Stand-in for the vendor device API: the exceptions of its calls.
using System;
using System.Collections.Generic;

namespace HBM.QuantumX
{
    /// <summary>A scan could not be done.</summary>
    public class ScanFailedException : Exception
    {
        internal ScanFailedException(string message) : base(message)
        {
        }
    }

    /// <summary>A setting could not be assigned.</summary>
    public class AssignFailedException : Exception
    {
        internal AssignFailedException(string message) : base(message)
        {
        }
    }

    /// <summary>A connector could not be zeroed.</summary>
    public class ZeroingFailedException : Exception
    {
        internal ZeroingFailedException(string message) : base(message)
        {
        }
    }

    /// <summary>A single value could not be read.</summary>
    public class GetSinglePointFailedException : Exception
    {
        internal GetSinglePointFailedException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A measurement call failed; the problems say why.
    /// </summary>
    public class DAQException : Exception
    {
        internal DAQException(string message, List<DAQProblem> problems) : base(message)
        {
            DAQProblems = problems;
        }

        /// <summary>The problems of the failed call.</summary>
        public List<DAQProblem> DAQProblems { get; }
    }

    /// <summary>The measurement could not be started.</summary>
    public class StartDAQFailedException : DAQException
    {
        internal StartDAQFailedException(string message, List<DAQProblem> problems) : base(message, problems)
        {
        }
    }

    /// <summary>The measurement could not be stopped.</summary>
    public class StopDAQFailedException : DAQException
    {
        internal StopDAQFailedException(string message, List<DAQProblem> problems) : base(message, problems)
        {
        }
    }

    /// <summary>No block of values could be taken.</summary>
    public class GetDataBlockFailedException : DAQException
    {
        internal GetDataBlockFailedException(string message, List<DAQProblem> problems) : base(message, problems)
        {
        }
    }

    /// <summary>The present values could not be read.</summary>
    public class GetSingleShotFailedException : DAQException
    {
        internal GetSingleShotFailedException(string message, List<DAQProblem> problems) : base(message, problems)
        {
        }
    }
}
