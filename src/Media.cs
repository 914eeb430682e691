/*
 * Core, unversioned entity for a stored file with its metadata, dimensions, crop values and raw
 * bytes. The URL and raw bytes are marked DoNotSync.
 */
using Garmerio.Core.Models.Attributes;
using Newtonsoft.Json;
using System;

namespace Garmerio.Core.Models;

[Serializable]
[CoreObject]
[DoNotVersion]
public class Media : DataEntity
{
    [Required]
    public string Name { get; set; }
    public string MimeType { get; set; }

    [Required]
    public string Filename { get; set; }

    /// <summary>
    /// FileSize and Url have internal setters. SetUrl is the public way to assign the URL from
    /// outside this assembly.
    /// </summary>
    [Required]
    [JsonProperty]
    public int FileSize { get; internal set; }

    [DoNotSync]
    [JsonProperty]
    public string Url { get; internal set; }
    public int? Width { get; set; }
    public int? Height { get; set; }
    public double? AspectRatio { get; set; }

    [DoNotSync]
    public byte[] FileData { get; set; }
    public int[] ImageCrop { get; set; }

    public void SetUrl(string url)
    {
        this.Url = url;
    }
}
