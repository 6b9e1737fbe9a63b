/*
 * Fetches one page of book subjects by sending a PlacesRequest to a subjects endpoint and
 * returning its response document.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Book;
using Places.Framework.Model;
using Places.Framework.Model.Book;

namespace Places.Framework.DataAccess.Book
{
    public sealed class SubjectJsonDal : ISubjectDal
    {
        public async Task<ResponseDocument<SubjectsResponse>> GetSubjects(int page, int pageSize)
        {
            // The endpoint receives page and pageSize exactly as the caller gave them.
            var request = new PlacesRequest<SubjectsResponse>(new SubjectsEndpoint(page, pageSize));
            return await request.GetResponse();
        }
    }
}
