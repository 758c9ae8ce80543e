/*
 * Provides file operations over an IFileCache: text and byte reads and writes go through the
 * cache, while existence and timestamp checks go straight to the file wrapper. Delete and
 * OpenWrite evict the path first, so a later read reloads it through GetFromCache instead of
 * returning stale bytes.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;


namespace PelbeVex
{
	public class CachedFileSystemManager : IFileSystemManager
	{
		private readonly IFileWrapper _file;
		private readonly IFileCache _fileCache;
		private readonly Encoding _defaultEncoding;

		public CachedFileSystemManager(IFileWrapper fileSystemManager, IFileCache fileCache, Encoding defaultEncoding)
		{
			this._file = fileSystemManager;
			this._fileCache = fileCache;
			this._defaultEncoding = defaultEncoding;
		}

		public void Delete(string path)
		{
			this._fileCache.Remove(path);
			this._file.Delete(path);
		}

		public bool Exists(string path)
		{
			return this._file.Exists(path);
		}

		public DateTime GetLastWriteTime(string path)
		{
			return this._file.GetLastWriteTime(path);
		}

		public Stream OpenWrite(string path)
		{
			this._fileCache.Remove(path);
			return this._file.OpenWrite(path);
		}

		/// <summary>
		/// Throws FileLoadException when neither the cache nor its Create call yields bytes; a null
		/// encoding falls back to the constructor's default.
		/// </summary>
		public string ReadAllText(string path, Encoding? enc = null)
		{
			enc = enc ?? this._defaultEncoding;

			var bytes = this.GetFromCache(path);
			if (bytes == null)
			{
				throw new FileLoadException("Could not load file in path");
			}
			return enc.GetString(bytes);
		}

		public async Task<string> ReadAllTextAsync(string path, Encoding? enc = null)
		{
			enc = enc ?? this._defaultEncoding;

			return await Task.Run(() => this.ReadAllText(path, enc));
		}

		public string[] ReadAllLines(string path, Encoding? enc = null)
		{
			enc = enc ?? this._defaultEncoding;

			// Splits on Environment.NewLine only, so on Windows a file with bare line-feed endings
			// comes back as a single element.
			return this.ReadAllText(path, enc).Split(Environment.NewLine);
		}

		/// <summary>
		/// Bytes are handed to the cache only; when they equal the cached or freshly created
		/// contents, the call returns without calling Set.
		/// </summary>
		public void WriteAllBytes(string path, byte[] bytes)
		{
			var cachedBytes = this.GetFromCache(path);

			if (cachedBytes != null && cachedBytes.AsSpan().SequenceEqual(bytes))
			{
				return;
			}

			this._fileCache.Set(path, bytes);
		}
		public void WriteAllText(string path, string content, Encoding? enc = null)
		{
			enc = enc ?? this._defaultEncoding;

			this.WriteAllBytes(path, enc.GetBytes(content));
		}

		public async Task WriteAllTextAsync(string path, string content, Encoding? enc = null)
		{
			enc = enc ?? this._defaultEncoding;

			await Task.Run(() => this.WriteAllText(path, content, enc));
		}



		/// <summary>
		/// A miss falls back to _fileCache.Create, and its result, possibly null, is returned
		/// unchanged.
		/// </summary>
		private byte[]? GetFromCache(string path)
		{
			var bytes = this._fileCache.Get(path);

			if (bytes == null)
			{
				bytes = this._fileCache.Create(path);
			}
			return bytes;
		}


	}
}
