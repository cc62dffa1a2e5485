/// <summary>
/// About form contract with product, link, version and notes items.
/// </summary>
internal interface IDocumentSource : IEntityBase {
	void SetTitle(string p0);

	ConfigSource ProductNameItem();
	ConfigSource WebsiteLinkItem();
	ConfigSource SupportLinkItem();
	ConfigSource VersionItem();
	ConfigSource CopyrightItem();
	ConfigSource CompanyItem();
	ConfigSource DescriptionItem();
	ConfigSource NotesItem();
}
