/// <summary>
/// Begin, commit, rollback and reset lifecycle over two offsets, a length, three names, a hidden
/// flag and two paths; offset B and name A have getters only.
/// </summary>
internal interface SshConnectionBase
{
	void Begin();
	void Commit();
	void Rollback();
	void Reset();
	uint GetOffsetA();
	uint GetOffsetB();
	void SetOffsetA(uint newvalue);
	string GetNameA();
	uint GetLengthA();
	void SetLengthA(uint newvalue);
	string GetNameB();
	void SetNameB(string newvalue);
	string GetNameC();
	void SetNameC(string newvalue);
	bool IsHidden();
	void SetHidden(bool newvalue);
	string GetPathA();
	void SetPathA(string newvalue);
	string GetPathB();
	void SetPathB(string newvalue);
}
