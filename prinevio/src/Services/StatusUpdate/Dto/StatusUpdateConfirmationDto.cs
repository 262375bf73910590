/*
 * Holds the confirmation block of a status update save response, and maps each JSON key onto a
 * public property through Json.NET. No key is required, so any key missing from the payload leaves
 * its property null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
	public class StatusUpdateConfirmationDto
	{
		/// <summary>
		/// Both dates stay raw strings here, with no date converter, unlike the DateTime fields of
		/// the other status update DTOs, so callers must parse them themselves.
		/// </summary>
		[JsonProperty("dateDeclaration")]
		public string DeclarationDate
		{
			get;
			set;
		}

		[JsonProperty("prochDeclaration")]
		public string NextDeclarationDate
		{
			get;
			set;
		}

		[JsonProperty("infoDeclaration")]
		public List<string> Events
		{
			get;
			set;
		}

		[JsonProperty("infoInscription")]
		public string InscriptionInfo
		{
			get;
			set;
		}

		[JsonProperty("infoPaiement")]
		public string PaymentInfo
		{
			get;
			set;
		}

		[JsonProperty("justif1")]
		public List<string> JustificatorySupports1
		{
			get;
			set;
		}

		[JsonProperty("adresse1")]
		public List<string> JustificatoryAddress1
		{
			get;
			set;
		}

		[JsonProperty("justif2")]
        public List<string> JustificatorySupports2
		{
			get;
			set;
		}

		[JsonProperty("adresse2")]
		public List<string> JustificatoryAddress2
		{
			get;
			set;
		}

		[JsonProperty("infoJustif")]
		public string JustificatoryInfo
		{
			get;
			set;
		}

		[JsonProperty("infoJustifCmpl")]
		public string JustificatoryComplementaryInfo
		{
			get;
			set;
		}

		[JsonProperty("infoJustifTravailIs")]
		public List<string> JustificatoryComplementaryInfoIS
		{
			get;
			set;
		}

	}
}
