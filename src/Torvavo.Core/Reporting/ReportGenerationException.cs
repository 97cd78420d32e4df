namespace Torvavo.Core.Reporting
{
    using System;

    /// <summary>
    /// The report generation exception.
    /// </summary>
    [Serializable]
    public class ReportGenerationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class. 
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        /// </summary>
        public ReportGenerationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class. 
        ///  Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public ReportGenerationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class. 
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        ///  Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        /// </summary>
        protected ReportGenerationException(
            System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class. 
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        ///  Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        /// </summary>
        public ReportGenerationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
