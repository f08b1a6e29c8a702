using System;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// The version and access facts of a historian server that the retrieval options and the
    /// server information dialog read.
    /// </summary>
    public interface IServerBase
    {
        /// <summary>
        /// Gets the server's version (read at log on; 0.0 before).
        /// </summary>
        Version ServerVersion { get; }

        /// <summary>
        /// Gets a value indicating whether the server is version 9 or later.
        /// </summary>
        bool IsVersion9OrHigher { get; }

        /// <summary>
        /// Gets a value indicating whether the server is version 10.2 or later.
        /// </summary>
        bool IsVersion10Pt2OrHigher { get; }

        /// <summary>
        /// Gets how the server is reached (SQL or HTTP).
        /// </summary>
        string AccessMethod { get; }

        /// <summary>
        /// Gets how the user is authenticated.
        /// </summary>
        string AuthenticationMethod { get; }
    }
}
