/*
 * Saves an entity as a document written through a DocumentWriter and appends a trailer holding a
 * Base64 hash of that document. Find reads the file back into a new item and, for items of version
 * three or later, hashes the text before the trailer marker again and compares. The path argument
 * wins unless it is null or empty, in which case the formatter's active path is used.
 */
using System;
using System.IO;
using System.Text;

internal sealed class ChecksummedStore<T> : IItemRepository<T> where T : IEntity, new()
{
    private readonly IValueFormatter pathProvider;
    /// <summary>
    /// Static and set by every constructor call, so it refers to the most recently built store.
    /// </summary>
    private static IItemRepository<T> instance;

    public ChecksummedStore(IValueFormatter pathProvider)
    {
        if (pathProvider == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324667834));
        }

        this.pathProvider = pathProvider;
        instance = this;
    }

    public T Find(string path = "")
    {
        T item = new T();
        string filePath = string.IsNullOrEmpty(path) ? pathProvider.GetActiveFilePath() : path;

        if (File.Exists(filePath))
        {
            try
            {
                var content = new MemoryStream();

                using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // The raw bytes are kept for the checksum check after parsing, and the
                    // position is rewound so the document read starts at the file's beginning.
                    file.CopyTo(content);
                    file.Position = 0;
                    CreateWriter().WriteTypedDocument(file, item);
                }

                // A failed check does not throw: the item is still returned, with its first date
                // set to MinValue and flag four set.
                if (item.IsVersionAtLeastThree() && !HasValidChecksum(content))
                {
                    item.SetDateOne(DateTime.MinValue);
                    item.SetFlagFour(true);
                }
            }
            catch (Exception ex)
            {
                throw new ContextualException(filePath, ex);
            }
        }
        else
        {
            // A missing file yields a fresh, prepared item rather than an error.
            item.Prepare();
        }

        return item;
    }

    public T Create()
    {
        string filePath = pathProvider.GetActiveFilePath();

        if (File.Exists(filePath))
        {
            try
            {
                // Copies the current file to a backup name before handing back a new item; copy
                // failures are swallowed so creation still succeeds.
                File.Copy(filePath, filePath + EmbeddedStringTable.GetString(1324667815), true);
            }
            catch
            {
            }
        }

        return new T();
    }

    public void Save(T item, string path = "")
    {
        string filePath = string.IsNullOrEmpty(path) ? pathProvider.GetActiveFilePath() : path;
        PathUtil.EnsureDirectory(filePath);

        DocumentWriter writer = CreateWriter();
        var content = new MemoryStream();
        writer.WriteDocument(content, (IPageSink)item);

        byte[] checksum = ComputeChecksum(content.ToArray());
        string trailer = string.Format(EmbeddedStringTable.GetString(1324667792), Convert.ToBase64String(checksum));
        byte[] trailerBytes = Encoding.UTF8.GetBytes(trailer);
        content.Write(trailerBytes, 0, trailerBytes.Length);

        using (var file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
        {
            content.Position = 0;
            content.WriteTo(file);
            file.Flush();
            file.Close();
        }
    }

    private static DocumentWriter CreateWriter()
    {
        return new DocumentWriter(new AesStringCipher());
    }

    private static bool HasValidChecksum(MemoryStream content)
    {
        string text = Encoding.UTF8.GetString(content.ToArray());
        int markerIndex = text.LastIndexOf(EmbeddedStringTable.GetString(1324667779), StringComparison.InvariantCulture);

        if (markerIndex == -1)
        {
            return false;
        }

        // Skips four characters from the marker's start and drops the last three characters of the
        // text; with a length of 100 and the marker at 60, this takes 33 characters starting at
        // index 64.
        string encoded = text.Substring(markerIndex + 4, text.Length - markerIndex - 4 - 3);

        if (encoded == string.Empty)
        {
            return false;
        }

        byte[] body;
        byte[] expected;

        try
        {
            // The body text is re-encoded as UTF-8 before hashing, and invalid Base64 counts as a
            // failed check.
            body = Encoding.UTF8.GetBytes(text.Substring(0, markerIndex));
            expected = Convert.FromBase64String(encoded);
        }
        catch
        {
            return false;
        }

        byte[] actual = ComputeChecksum(body);

        if (actual.Length != expected.Length)
        {
            return false;
        }

        for (int i = 0; i < actual.Length; i++)
        {
            if (actual[i] != expected[i])
            {
                return false;
            }
        }

        return true;
    }

    private static byte[] ComputeChecksum(byte[] data)
    {
        var hasher = new Md5Hasher2();
        return hasher.ComputeHash(data);
    }
}
