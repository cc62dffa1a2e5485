/*
 * Entity contract that hands out one binding per field: name, profile, port, credentials, SSL,
 * timeout, consistency, keyspace, compression, SSH, certificate, colour, data center, read-only,
 * comment, group and protocol. A caller can then wire each control once. Host lists go in through
 * AddHosts or SetHosts and are read back through GetHosts. Browse and test actions come back as
 * INodeSource, and refresh requests are subscribed with paired Add and Remove calls that take a
 * Refresher.
 */
using System.Collections.Generic;

internal interface IConfigSource : IEntityBase {
	void UpdateTitle(bool p0);
	/// <summary>
	/// AddHosts accepts any enumerable of strings, SetHosts takes a read-only list, and GetHosts
	/// returns one.
	/// </summary>
	void AddHosts(System.Collections.Generic.IEnumerable<string> p0);
	IStringListStore GetProfileBinding();
	ControlBinding GetNameBinding();
	System.Collections.Generic.IReadOnlyList<string> GetHosts();
	void SetHosts(IReadOnlyList<string> p0);
	INumericBinding GetPortBinding();
	CheckBinding GetUseCredentialsBinding();

	ControlBinding GetUserNameBinding();

	ControlBinding GetPasswordBinding();

	CheckBinding GetSavePasswordBinding();

	CheckBinding GetUseSslBinding();

	INumericBinding GetTimeoutBinding();
	IStringListStore GetConsistencyBinding();
	ControlBinding GetKeyspaceBinding();

	CheckBinding GetCompressionBinding();

	CheckBinding GetUseSshBinding();

	ControlBinding GetSshHostBinding();

	ControlBinding GetSshUserBinding();

	CheckBinding GetSshUseKeyBinding();

	ControlBinding GetSshPasswordBinding();

	ControlBinding GetSshKeyFileBinding();

	CheckBinding GetSshSavePasswordBinding();
	ColorSink GetColorBinding();
	INodeSource GetBrowseKeyAction();
	INodeSource GetTestAction();
	CheckBinding GetUseCertificateBinding();
	ControlBinding GetCertificatePathBinding();
	INumericBinding GetSshPortBinding();
	ControlBinding GetCertificatePasswordBinding();

	ControlBinding GetDataCenterBinding();

	CheckBinding GetReadOnlyBinding();

	ControlBinding GetCommentBinding();
	ControlBinding GetGroupBinding();

	IStringListStore GetProtocolBinding();

	void AddRefreshRequested(Refresher p0);

	void RemoveRefreshRequested(Refresher p0);
}
