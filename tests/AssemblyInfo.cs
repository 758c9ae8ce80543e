// Several parts keep static state (CapabilityModel.PCNameSpaces, files under the temp folder): run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
