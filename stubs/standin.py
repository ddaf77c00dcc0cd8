#!/usr/bin/env python3
"""Stand-in for the outside sites that the site fetches: a small HTTP proxy on 127.0.0.1.

The site's WebClient reaches it through http_proxy. It answers the engines' result pages
(www.baidu.com/s, www.google.com.hk/search, cn.bing.com/search, www.sogou.com/web,
www.soso.com/q, www.youdao.com/search, 116.com/s) and Baidu's hot-keyword board
(top.baidu.com/buzz/{top10,weekhotspot,top_keyword}.html, top.baidu.com/buzz.php?p=CODE)
from data.json beside it, and 404 otherwise. Usage: standin.py PORT
"""
import html, json, os, sys, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, quote

DATA = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data.json'), encoding='utf-8'))
# (time, term) of every search made through the stand-in, after those of long ago in the data
SEARCHES = [(0, term) for term, times in DATA['searched before'].items() for _ in range(times)]
PAGE_SIZE = 10

# (host, path): (markup, term parameter, page parameter, offset of the first result or None
# for a page number, charset)
ENGINES = {
    ('www.baidu.com', '/s'): ('baidu', 'wd', 'pn', 0, 'gb2312'),
    ('www.google.com.hk', '/search'): ('google', 'q', 'start', 0, 'utf-8'),
    ('cn.bing.com', '/search'): ('bing', 'q', 'first', 1, 'utf-8'),
    ('www.sogou.com', '/web'): ('sogou', 'query', 'page', None, 'gb2312'),
    ('www.soso.com', '/q'): ('soso', 'w', 'pg', None, 'gb2312'),
    ('www.youdao.com', '/search'): ('youdao', 'q', 'start', 0, 'utf-8'),
    ('116.com', '/s'): ('s115', 'q', 'page_no', None, 'utf-8'),
}

# Each engine's markup: count, one result, the list around the results, the current page,
# a page link, the pager, a related keyword and the related-keyword block.
MARKUP = {
    'baidu': ('<span class="nums">百度为您找到相关结果约{}个</span>',
              '<table cellpadding="0" cellspacing="0" class="result" id="{n}"><tr><td class=f><h3 class="t"><a href="{url}" target="_blank">{title}</a></h3><font size=-1>{desc}<br><span class="g">{url} {date} </span></font></td></tr></table>\n',
              '<div id="content_left">{}</div>', '<strong>{n}</strong>', '<a href="{href}">{n}</a>',
              '<p id="page">{}</p>', '<th><a href="{href}">{k}</a></th>', '<div id="rs"><table cellpadding="0"><tr><th>相关搜索</th>{}</tr></table></div>'),
    'google': ('<div id="resultStats">找到约 {} 条结果</div>',
               '<li class="g"><h3 class="r"><a href="{url}" class=l>{title}</a></h3><div class="s"><span class="f">{date} - </span>{desc}<br><cite>{url}</cite></div></li>\n',
               '<div id="ires"><ol>{}</ol></div>', '<td class="cur">{n}</td>', '<td><a href="{href}" class=fl>{n}</a></td>',
               '<table id="nav"><tr>{}</tr></table>', '<p><a href="{href}">{k}</a></p>', '<div id="brs"><h3>相关搜索</h3>{}</div>'),
    'bing': ('<span class="sb_count" id="count">1-10 共 {} 条</span>',
             '<li class="sa_wr"><div class="sa_cc"><div class="sb_tlst"><h3><a href="{url}">{title}</a></h3></div><p>{desc}</p><div class="sb_meta"><cite>{url}</cite>&#0183;{date}</div></div></li>\n',
             '<div id="results"><ul>{}</ul></div>', '<li><span class="sb_pagS">{n}</span></li>', '<li><a href="{href}">{n}</a></li>',
             '<div class="sb_pag"><ul>{}</ul></div>', '<li><a href="{href}">{k}</a></li>', '<div class="sb_rs"><h2>相关搜索</h2><ul>{}</ul></div>'),
    'sogou': ('<div class="num">找到约 <span id="scd_num">{}</span> 条结果</div>',
              '<div class="rb"><h3 class="pt"><a href="{url}" target="_blank">{title}</a></h3><div class="ft">{desc}</div><div class="fb"><cite>{url}&nbsp;-&nbsp;{date}</cite></div></div>\n',
              '<div class="results">{}</div>', '<span>{n}</span>', '<a href="{href}" id="sogou_page_{n}">{n}</a>',
              '<div id="pagebar_container">{}</div>', '<td><a href="{href}">{k}</a></td>', '<table id="hint_container"><tr>{}</tr></table>'),
    'soso': ('<div id="sInfo">搜索到约{}项结果</div>',
             '<li><h3><a href="{url}" target="_blank">{title}</a></h3><p class="ds">{desc}</p><div class="url"><cite>{url} {date}</cite></div></li>\n',
             '<div id="result"><ol>{}</ol></div>', '<span>{n}</span>', '<a href="{href}">{n}</a>',
             '<div id="pager">{}</div>', '<a href="{href}">{k}</a> ', '<div id="rel"><h4>相关搜索</h4>{}</div>'),
    'youdao': ('<div id="resc">共约 {} 条结果</div>',
               '<li class="res-list"><h3><a href="{url}">{title}</a></h3><p>{desc}</p><p class="url"><cite>{url}</cite> - {date}</p></li>\n',
               '<ul id="results">{}</ul>', '<span>{n}</span>', '<a href="{href}">{n}</a>',
               '<div class="c-pages">{}</div>', '<a href="{href}">{k}</a> ', '<div id="rel">{}</div>'),
    's115': ('<div style="color: #c60a00;">{}</div>',
             '<li><h2><a href="{url}" target="_blank">{title}</a></h2><div class="dig">{desc}</div><p><cite>{url}</cite> <cite class="s2">{date}</cite></p></li>\n',
             '<ol id="list">{}</ol>', '<a href="{href}">{n}</a>', '<a href="{href}">{n}</a>',
             '<div id="page"><table><tr><td>{}</td></tr></table></div>', '<a href="{href}">{k}</a> ', '<div class="otherW">{}</div>'),
}


def search(path, query, engine):
    markup, term_name, page_name, first, charset = engine
    count, item, items, current, link, pager, key, keys = MARKUP[markup]
    q = parse_qs(query, encoding=charset, errors='replace')
    term = q.get(term_name, [''])[0].strip()
    SEARCHES.append((time.time(), term))
    value = int(q.get(page_name, ['0'])[0] or 0)
    page = max((value - first) // PAGE_SIZE + 1 if first is not None else value, 1)
    words = term.lower().split()
    found = [e for e in DATA['entries'] if words and all(w in (e[0] + ' ' + e[2]).lower() for w in words)]
    shown = found[(page - 1) * PAGE_SIZE:page * PAGE_SIZE]
    pages = (len(found) + PAGE_SIZE - 1) // PAGE_SIZE

    def href(term, n):
        n = (n - 1) * PAGE_SIZE + first if first is not None else n
        return html.escape('%s?%s=%s&%s=%d' % (path, term_name, quote(term, encoding=charset), page_name, n))
    links = [(current if n == page else link).format(n=n, href=href(term, n)) for n in range(1, pages + 1)]
    if pages > 1:
        links.append(link.format(n='下一页', href=href(term, min(page + 1, pages))))
    related = []
    for e in found:
        related += [k for k in e[5].split(',') if k.lower() != term.lower() and k not in related]
    body = (count.format('{:,}'.format(len(found)))
            + items.format(''.join(item.format(n=i, title=html.escape(e[0]), url=html.escape(e[1]), desc=html.escape(e[2]), date=e[3])
                                   for i, e in enumerate(shown, (page - 1) * PAGE_SIZE + 1)))
            + keys.format(''.join(key.format(k=html.escape(k), href=href(k, 1)) for k in related[:10]))
            + pager.format(''.join(links)))
    return page_html(term, body, charset)


def page_html(title, body, charset):
    return ('<html><head><meta http-equiv="Content-Type" content="text/html; charset=%s"><title>%s</title></head><body>%s</body></html>'
            % (charset, html.escape(title), body)).encode(charset, 'xmlcharrefreplace')


def hot_links(keywords):
    return ''.join('<tr><td class="keyword"><a href="http://www.baidu.com/s?wd=%s" target="_blank">%s</a></td></tr>'
                   % (quote(k, encoding='gb2312'), html.escape(k)) for k in keywords)


def hot(since, category=None):
    """The data's keywords (of one category), most searched since the given time first."""
    keywords = []
    for e in DATA['entries']:
        keywords += [k for k in e[5].split(',') if category in (None, e[4]) and k not in keywords]
    searched = [t.lower() for when, t in SEARCHES if when >= since]
    return sorted(keywords, key=lambda k: -searched.count(k.lower()))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get('Host', '').split(':')[0]).lower()
        engine = ENGINES.get((host, url.path))
        body = None
        if engine:
            body = search(url.path, url.query, engine)
        elif host == 'top.baidu.com' and url.path in ('/buzz/top10.html', '/buzz/top_keyword.html', '/buzz/weekhotspot.html'):
            since = time.time() - 7 * 86400 if 'week' in url.path else 0
            body = page_html('', '<table class="list-table">%s</table>' % hot_links(hot(since)), 'utf-8')
        elif host == 'top.baidu.com' and url.path == '/buzz.php':
            code = parse_qs(url.query).get('p', [''])[0]
            body = page_html('', '<h1>%s</h1><table class="list-table">%s</table>'
                             % (html.escape(DATA['categories'].get(code, '')), hot_links(hot(0, code))), 'utf-8')
        self.send_response(200 if body else 404)
        self.send_header('Content-Length', str(len(body or b'')))
        self.end_headers()
        self.wfile.write(body or b'')

    def log_message(self, format, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
