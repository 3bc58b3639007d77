/*
 * Generic page of query results: total count, page index and size, and a list of rows, each mapped
 * from camelCase JSON keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Response
{
    public class QueryResponseData<TRowObject>
    {
        [JsonProperty("totalCount")]
        [Required]
        public int TotalCount { get; set; }

        [JsonProperty("pageIndex")]
        [Required]
        public int PageIndex { get; set; }

        [JsonProperty("pageSize")]
        [Required]
        public int PageSize { get; set; }

        /// <summary>
        /// Row type comes from TRowObject; for example,
        /// QueryResponseData&lt;QueryProjectWorkerResponseData&gt; holds worker records.
        /// </summary>
        [JsonProperty("rows")]
        [Required]
        public List<TRowObject> Rows { get; set; }
    }
}
