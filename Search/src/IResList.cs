/*
 * Contract exposing search results, their count, page total and keys.
 */
using System.Collections.Generic;


namespace Search
{
    public interface IResList
    {
        List<Result> GetList();

        string GetResCount();

        int GetPages();

        List<string> GetKeys();
    }
}
