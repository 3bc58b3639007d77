/*
 * Team payload extended with a required TEAMSYSNO team number; all inherited ProjectTeamModel
 * fields serialize unchanged.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    public class EditProjectTeamModel : ProjectTeamModel
    {
        /// <summary>
        /// 班组编号 （必填; string(32)）班组编号
        /// </summary>
        [JsonProperty("TEAMSYSNO")]
        [Required]
        public string TeamSysNo { get; set; }
    }
}
