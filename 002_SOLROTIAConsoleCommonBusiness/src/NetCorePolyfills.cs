using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Members of newer .NET that the library calls but .NET Framework 4.8 lacks, with the same
/// behaviour, so the call sites stay as written. Declared in the global namespace so every file
/// sees them.
/// </summary>
public static class NetCorePolyfills
{
    /// <summary>
    /// Value of StringSplitOptions.TrimEntries in newer .NET; the Split overload below honours it.
    /// </summary>
    private const StringSplitOptions TrimEntriesValue = (StringSplitOptions)2;

    private static readonly ConditionalWeakTable<ProcessStartInfo, ArgumentCollection> ArgumentLists = new();

    extension(StringSplitOptions)
    {
        public static StringSplitOptions TrimEntries => TrimEntriesValue;
    }

    extension(File)
    {
        public static async Task WriteAllTextAsync(string path, string contents, Encoding encoding, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read, 4096, true))
            using (var writer = new StreamWriter(stream, encoding))
            {
                await writer.WriteAsync(contents).ConfigureAwait(false);
                await writer.FlushAsync().ConfigureAwait(false);
            }
        }

        public static async Task WriteAllBytesAsync(string path, byte[] bytes, CancellationToken cancellationToken = default)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }

            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read, 4096, true))
            {
                await stream.WriteAsync(bytes, 0, bytes.Length, cancellationToken).ConfigureAwait(false);
            }
        }
    }

    extension(Enum)
    {
        public static string[] GetNames<TEnum>() where TEnum : struct, Enum
        {
            return Enum.GetNames(typeof(TEnum));
        }
    }

    extension(ArgumentNullException)
    {
        public static void ThrowIfNull(object argument, [CallerArgumentExpression(nameof(argument))] string paramName = null)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }
    }

    extension(Path)
    {
        /// <summary>
        /// True for a path that does not depend on the current drive or directory: "C:\x",
        /// "\\server\share" and "\\?\x" on Windows, "/x" elsewhere.
        /// </summary>
        public static bool IsPathFullyQualified(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (Path.DirectorySeparatorChar == '/')
            {
                return path.StartsWith("/", StringComparison.Ordinal);
            }

            if (path.Length >= 2 && IsDirectorySeparator(path[0]))
            {
                return path[1] == '?' || IsDirectorySeparator(path[1]);
            }

            return path.Length >= 3 && path[1] == Path.VolumeSeparatorChar && IsDirectorySeparator(path[2])
                   && ((path[0] >= 'A' && path[0] <= 'Z') || (path[0] >= 'a' && path[0] <= 'z'));
        }
    }

    extension(Directory)
    {
        /// <summary>
        /// Creates a new, uniquely named folder under the temporary folder.
        /// </summary>
        public static DirectoryInfo CreateTempSubdirectory(string prefix = null)
        {
            while (true)
            {
                var path = Path.Combine(Path.GetTempPath(), (prefix ?? string.Empty) + Path.GetRandomFileName().Replace(".", string.Empty));
                if (!Directory.Exists(path) && !File.Exists(path))
                {
                    return Directory.CreateDirectory(path);
                }
            }
        }
    }

    extension(ProcessStartInfo startInfo)
    {
        /// <summary>
        /// Arguments given one by one; each change rewrites Arguments, quoting every argument so
        /// the started process receives it unchanged.
        /// </summary>
        public Collection<string> ArgumentList => ArgumentLists.GetValue(startInfo, info => new ArgumentCollection(info));
    }

    public static bool StartsWith(this string value, char c)
    {
        return value.Length > 0 && value[0] == c;
    }

    public static bool Contains(this string value, string part, StringComparison comparisonType)
    {
        return value.IndexOf(part, comparisonType) >= 0;
    }

    public static string Replace(this string value, string oldValue, string newValue, StringComparison comparisonType)
    {
        if (oldValue == null)
        {
            throw new ArgumentNullException(nameof(oldValue));
        }

        if (oldValue.Length == 0)
        {
            throw new ArgumentException("String cannot be of zero length.", nameof(oldValue));
        }

        var builder = new StringBuilder();
        int start = 0;
        int index;
        while ((index = value.IndexOf(oldValue, start, comparisonType)) >= 0)
        {
            builder.Append(value, start, index - start).Append(newValue);
            start = index + oldValue.Length;
        }

        return start == 0 ? value : builder.Append(value, start, value.Length - start).ToString();
    }

    /// <summary>
    /// Entries are trimmed (TrimEntries) before empty ones are dropped (RemoveEmptyEntries).
    /// </summary>
    public static string[] Split(this string value, char separator, StringSplitOptions options)
    {
        IEnumerable<string> parts = value.Split(new[] { separator }, StringSplitOptions.None);
        if ((options & TrimEntriesValue) != 0)
        {
            parts = parts.Select(part => part.Trim());
        }

        if ((options & StringSplitOptions.RemoveEmptyEntries) != 0)
        {
            parts = parts.Where(part => part.Length > 0);
        }

        return parts.ToArray();
    }

    public static Task<Stream> ReadAsStreamAsync(this HttpContent content, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        return content.ReadAsStreamAsync();
    }

    public static async Task<int> ReadAsync(this Stream stream, Memory<byte> buffer, CancellationToken cancellationToken = default)
    {
        if (MemoryMarshal.TryGetArray<byte>(buffer, out var segment))
        {
            return await stream.ReadAsync(segment.Array, segment.Offset, segment.Count, cancellationToken).ConfigureAwait(false);
        }

        var array = new byte[buffer.Length];
        int read = await stream.ReadAsync(array, 0, array.Length, cancellationToken).ConfigureAwait(false);
        array.AsSpan(0, read).CopyTo(buffer.Span);
        return read;
    }

    public static Task WriteAsync(this Stream stream, ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
    {
        return MemoryMarshal.TryGetArray(buffer, out var segment)
            ? stream.WriteAsync(segment.Array, segment.Offset, segment.Count, cancellationToken)
            : stream.WriteAsync(buffer.ToArray(), 0, buffer.Length, cancellationToken);
    }

    public static Task<string> ReadLineAsync(this TextReader reader, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        return reader.ReadLineAsync();
    }

    public static Task<string> ReadToEndAsync(this TextReader reader, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        return reader.ReadToEndAsync();
    }

    /// <summary>
    /// Completes when the process has exited, or is cancelled through the token.
    /// </summary>
    public static async Task WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
    {
        var exited = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        EventHandler onExited = (_, _) => exited.TrySetResult(true);

        process.EnableRaisingEvents = true;
        process.Exited += onExited;
        try
        {
            if (process.HasExited)
            {
                exited.TrySetResult(true);
            }

            using (cancellationToken.Register(() => exited.TrySetCanceled(cancellationToken)))
            {
                await exited.Task.ConfigureAwait(false);
            }

            // Lets redirected output that is read through events finish, as the newer method does.
            process.WaitForExit();
        }
        finally
        {
            process.Exited -= onExited;
        }
    }

    /// <summary>
    /// Kills the process and, when asked, every process it started (their children first).
    /// </summary>
    public static void Kill(this Process process, bool entireProcessTree)
    {
        if (entireProcessTree)
        {
            foreach (var childId in GetChildProcessIds(process.Id))
            {
                try
                {
                    using (var child = Process.GetProcessById(childId))
                    {
                        child.Kill(true);
                    }
                }
                catch (ArgumentException)
                {
                    // The child has exited meanwhile.
                }
                catch (InvalidOperationException)
                {
                    // The child has exited meanwhile.
                }
            }
        }

        process.Kill();
    }

    /// <summary>
    /// Windows answers through WMI's Win32_Process (wmic); other systems through /proc/*/stat.
    /// </summary>
    private static IEnumerable<int> GetChildProcessIds(int parentId)
    {
        var children = new List<int>();
        if (Path.DirectorySeparatorChar == '\\')
        {
            using (var wmic = Process.Start(new ProcessStartInfo("wmic", $"process where (ParentProcessId={parentId}) get ProcessId")
                   { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true }))
            {
                foreach (var line in wmic.StandardOutput.ReadToEnd().Split('\n'))
                {
                    if (int.TryParse(line.Trim(), out var id))
                    {
                        children.Add(id);
                    }
                }

                wmic.WaitForExit();
            }

            return children;
        }

        foreach (var directory in Directory.GetDirectories("/proc"))
        {
            if (!int.TryParse(Path.GetFileName(directory), out var id))
            {
                continue;
            }

            try
            {
                // The fields after the parenthesised command name are: state, parent id, ...
                var stat = File.ReadAllText(Path.Combine(directory, "stat"));
                var fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                if (int.Parse(fields[1]) == parentId)
                {
                    children.Add(id);
                }
            }
            catch (IOException)
            {
                // The process has exited meanwhile.
            }
        }

        return children;
    }

    private static bool IsDirectorySeparator(char c)
    {
        return c == Path.DirectorySeparatorChar || c == Path.AltDirectorySeparatorChar;
    }

    private sealed class ArgumentCollection : Collection<string>
    {
        private readonly ProcessStartInfo startInfo;

        public ArgumentCollection(ProcessStartInfo startInfo)
        {
            this.startInfo = startInfo;
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Update();
        }

        protected override void InsertItem(int index, string item)
        {
            base.InsertItem(index, item ?? throw new ArgumentNullException(nameof(item)));
            Update();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Update();
        }

        protected override void SetItem(int index, string item)
        {
            base.SetItem(index, item ?? throw new ArgumentNullException(nameof(item)));
            Update();
        }

        /// <summary>
        /// Quotes an argument the way the Windows command-line parser reads it back: inside
        /// quotes, backslashes are doubled only before a quote or the closing quote. Arguments
        /// holding a backslash are quoted too, which Mono's parser on Unix then reads the same way.
        /// </summary>
        private static string Quote(string argument)
        {
            if (argument.Length > 0 && argument.IndexOfAny(new[] { ' ', '\t', '\n', '"', '\\' }) < 0)
            {
                return argument;
            }

            var builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in argument)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                builder.Append('\\', c == '"' ? (backslashes * 2) + 1 : backslashes).Append(c);
                backslashes = 0;
            }

            return builder.Append('\\', backslashes * 2).Append('"').ToString();
        }

        private void Update()
        {
            startInfo.Arguments = string.Join(" ", this.Select(Quote));
        }
    }
}
