/*
 * A doubly linked list of wizard pages, each with an optional skip predicate. SetNextLink builds
 * the chain forward and returns the new link, so calls can be chained. GetNextLink and
 * GetPreviousLink step past links whose predicate returns true. GetAllLinkedPages rewinds to the
 * head and yields every page, skipped or not.
 */
using System.Collections.Generic;
using SOLROTIA.Console.UI.Interfaces;

namespace SOLROTIA.Console.UI.Business
{
	public class InstallPageChain
	{
		public IWizardPage Page { get; set; }

		public System.Func<bool> SkipCondition { get; set; }

		private InstallPageChain NextLink { get; set; }

		private InstallPageChain PreviousLink { get; set; }

		public IEnumerable<IWizardPage> GetAllLinkedPages()
		{
			var start = this;
			
			while (start.PreviousLink != null)
				start = start.PreviousLink;

			while (start != null)
			{
				yield return start.Page;

				start = start.NextLink;
			}
		}

		public InstallPageChain GetNextLink()
		{
			var link = NextLink;

			// A null SkipCondition counts as not skipped, and the walk returns null once it runs
			// off either end.
			while (link?.SkipCondition?.Invoke() == true)
				link = link.NextLink;

			return link;
		}

		public InstallPageChain GetPreviousLink()
		{
			var link = PreviousLink;

			while (link?.SkipCondition?.Invoke() == true)
				link = link.PreviousLink;

			return link;
		}

		public InstallPageChain SetNextLink(IWizardPage page, System.Func<bool> skipCondition = null)
		{
			var newPage = new InstallPageChain
			{
				Page = page,
				SkipCondition = skipCondition,
				PreviousLink = this
			};

			// Replaces any existing next link.
			this.NextLink = newPage;
			return newPage;
		}
	}
}
