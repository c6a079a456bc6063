// Many tests set the process-wide login session (LoginUserSession, LoginUserSessionForDataLib) and put it back:
// the test classes run one after another, so no two of them see each other's session values.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
