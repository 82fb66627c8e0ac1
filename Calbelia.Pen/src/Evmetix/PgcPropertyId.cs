namespace Evmetix
{
	/// <summary>
	/// All the well defined metadata ids by Evmetix
	/// 
	/// Reserved space: 32000 - 65535
	/// </summary>
	public enum PgcPropertyId : ushort
	{
        /// <summary>
        /// An id somehow unique on this pen.
        /// </summary>
        PenId             = 0,

        /// <summary>
        /// NUL terminated UTF-8 string
        /// </summary>
        PenSoftwareVersion = 1,

        /// <summary>
        /// Transfers diff for .das files
        /// </summary>
        DasDiff            = 31,

        /// <summary>
        /// Time downloaded.
        /// </summary>
        SystemTime         = 33,

        /// <summary>
        /// With which version of the generator the document was generated with.
        /// </summary>
        PgcVersion         = 34,

        //-------------------------
        // Penowner info
        //-------------------------

        /// <summary>
        /// The current pen brand.
        /// Any NUL terminated UTF-8 string 
        /// </summary>
        PenBrand           = 36,

        /// <summary>
        /// ISO Local code of the penowner language and country ex 'sv-SE'.
        /// </summary>
        PenOwnerLocale     = 8201,

        /// <summary>
        /// Vcard of the penowner.
        /// </summary>
        PenOwnerVcard      = 8202,

        /// <summary>
        /// Email of where to sent server error messages etc.
        /// </summary>
        PenOwnerEmail     = 8203,

        /// <summary>
        /// Cellphone number of the pen owner.
        /// </summary>
        PenOwnerCellPhone  = 8204,
        
        /// <summary>
        /// Transfers a Manufacturer Data block.
        /// </summary>
        ManufacturerData = 35,
	}
}
