using System;

internal sealed class BaseWrapper : IItemSink {
	private readonly AppConfig config;

	public BaseWrapper(AppConfig config) {
		if (config == null) {
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692252));
		}

		this.config = config;
	}
}
