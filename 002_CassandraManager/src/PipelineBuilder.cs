/// <summary>
/// Builds the menu document as six labeled groups of fixed menu items, each group caption read from
/// the embedded string table by numeric key. Some items are pre-expanded through Expanded. The
/// sixth group takes the settings file name from the base configuration. The constructor hands the
/// formatter to the static ButtonFactory, which creates the third group's check item, so
/// GetDocument relies on a provider having been set.
/// </summary>
internal sealed class PipelineBuilder : ConnectionBase
{
    private readonly IDocumentController documentController;

    public PipelineBuilder(IDocumentController documentController, IBlockStore blockStore, IDesignSurface designSurface, IValueFormatter formatter, AppConfig config) :
        base(documentController, blockStore, designSurface, formatter, config) 
    {
        this.documentController=documentController;
        ButtonFactory.SetProvider(formatter);
    }

    /// <summary>
    /// Sets the item to expanded and returns the same instance, so the call can sit inline inside
    /// the array initializers below.
    /// </summary>
    private static T Expanded<T>(T item) where T : MenuItem
    {
        item.SetExpanded(true);
        return item;
    }

    /// <summary>
    /// The returned list keeps the group order first through sixth, and each call creates fresh
    /// item instances.
    /// </summary>
    public override ItemList2 GetDocument()
    {
        LabeledGroup firstGroup = new LabeledGroup(EmbeddedStringTable.GetString(1324734176), new MenuItem[]
        {
            new TextKeyedItem(), new LinkedItem(), new ConfigurationLoader(), Expanded(new ContainerNodeItem()),
            Expanded(new TrialPageDefinition()), new SecondaryFilter(), new IconOnlyItem(), Expanded(new ClassicNode())
        });
        LabeledGroup secondGroup = new LabeledGroup(EmbeddedStringTable.GetString(1324734162), new MenuItem[]
        {
            new ParentGateNode(), new ImageItem(), new KeyspaceNodeItem(), new ChildObjectNode(), 
            new RemovableItemCommand(), new ImageFilter(), Expanded(new FormatHandler()), new IconItem2()
        });
        LabeledGroup thirdGroup = new LabeledGroup(EmbeddedStringTable.GetString(1324659594), new MenuItem[]
        {
            new SourceMatcher(), new FilterLabelItem(string.Empty), new LabelledIconItem(string.Empty), new FileCheckItem(), new AlwaysAcceptFilter(), ButtonFactory.CreateCheckItem(false)
        });
        LabeledGroup fourthGroup = new LabeledGroup(EmbeddedStringTable.GetString(1324734144), new MenuItem[] { new IconProvider() });
        LabeledGroup fifthGroup = new LabeledGroup(EmbeddedStringTable.GetString(1324659427), new MenuItem[]
        {
            new OpenStep(), Expanded(new AlwaysVisibleItem()), new DefaultToolInfo()
        });
        // This is the only group that takes outside input: the placeholder node receives the
        // configured settings file name.
        LabeledGroup sixthGroup = new LabeledGroup(EmbeddedStringTable.GetString(1324671522), new MenuItem[]
        {
            new PlaceholderNode2(GetConfig().GetSettingsFileName()), new DefaultItem3(), new FallbackTheme(),
            new GenericNode(), new PassThroughRule(), new DefaultNode(), Expanded(new GenericItem())
        });

        return new ItemList2(new MenuItem[] { firstGroup, secondGroup, thirdGroup, fourthGroup, fifthGroup, sixthGroup });
    }
}
